/*
 * Runs the database-facing entity operations against the database reached through the "SqlServer"
 * factory. Each test writes its own rows or creates its own tables with Db.Execute, and tags rows
 * with a fresh Guid where other rows could match. Each test then deletes or drops what it made in
 * finally, so later tests see the same data. Together they cover entity lists, mapping through a
 * named entity type, foreign keys, column defaults, per-table connection settings, opening and
 * deleting form rows, grid-configured forms, and a failing query.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using FL.DAL;
using JALDERO.DBModule.Sys;
using Xunit;

namespace JALDERO.DBModule.Tests
{
    /// <summary>The jobs that run SQL, through the SQL Server stand-in, each on rows it writes and removes.</summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Inserts a role with a new id and a fixed add_time. It returns the id so a test can open
        /// or delete that exact row.
        /// </summary>
        private static Guid AddRole(string name, string description)
        {
            Guid id = Guid.NewGuid();
            Db.Execute("insert into t_sys_role (id, name, description, add_time) values (@p0, @p1, @p2, @p3)", id, name, description, new DateTime(2026, 1, 2));
            return id;
        }

        /// <summary>
        /// Adds a t_set_entity row for a table, naming either an app settings key or a whole
        /// connection string, plus a key field. db_type is fixed to SqlServer.
        /// </summary>
        private static void AddEntitySetting(string table, string connKey, string keyField)
        {
            Db.Execute("insert into t_set_entity (id, table_name, conn_key, db_type, key_field) values (@p0, @p1, @p2, 'SqlServer', @p3)", Guid.NewGuid(), table, connKey, keyField);
        }

        private static DataTableBaseEntity Form(string table)
        {
            return new DataTableBaseEntity { TableName = table, TableKeyField = "id" };
        }

        [Fact]
        public void GetListLoadsTheRowsThatMeetTheCondition()
        {
            // The Guid tag in description confines both the query and the cleanup to this test's
            // rows.
            string tag = Guid.NewGuid().ToString();
            try
            {
                AddRole("a", tag);
                AddRole("b", tag);
                // This description only ends with the tag, so the equality condition skips the
                // row, yet the like cleanup still removes it.
                AddRole("c", "other " + tag);

                IList<SysRole> roles = BaseEntity.GetList<SysRole>("t_sys_role", "description='" + tag + "' order by name");

                Assert.Equal(new[] { "a", "b" }, new[] { roles[0].name, roles[1].name });
                Assert.Equal(new DateTime(2026, 1, 2), roles[1].add_time);
                // When no rows match, GetList gives null rather than an empty list.
                Assert.Null(BaseEntity.GetList<SysRole>("t_sys_role", "description='none " + tag + "'"));
            }
            finally
            {
                Db.Execute("delete from t_sys_role where description like @p0", "%" + tag);
            }
        }

        [Fact]
        public void DatatableToObjectFindsTheEntityNamedThroughTheLibraryTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(Guid));
            dt.Columns.Add("name", typeof(string));
            Guid id = Guid.NewGuid();
            dt.Rows.Add(id, "first");
            dt.Rows.Add(Guid.NewGuid(), "second");

            // The second argument names the entity type built for each row, and an unknown name
            // throws TypeLoadException.
            IList<BaseEntity> list = new SysRole().DatatableToObject(dt, "Sys.SysRole");

            Assert.Equal(2, list.Count);
            SysRole role = Assert.IsType<SysRole>(list[0]);
            Assert.Equal(id, role.id);
            Assert.Equal("second", ((SysRole)list[1]).name);
            Assert.Throws<TypeLoadException>(() => new SysRole().DatatableToObject(dt, "Sys.NoSuchEntity"));
        }

        [Fact]
        public void GetFKeyReadsTheCatalogsElseTheMasterDetailTable()
        {
            try
            {
                Db.Execute("create table t_test_master (id int primary key, code varchar(10) unique)");
                Db.Execute("create table t_test_detail (id int primary key, master_code varchar(10) references t_test_master(code))");
                Db.Execute("insert into SysMasterDetailRelation (ObjectName, FieldName, FKTableName, FKFieldName) values ('t_sys_role', 'group_id', 't_base_dictionary', 'id')");

                // Given a table name, GetFKey reports the foreign key declared in the database:
                // master_code referring to t_test_master.code.
                SysTableFKey key = Assert.Single(new SysRole().GetFKey("t_test_detail"));
                Assert.Equal(new[] { "master_code", "t_test_master", "code" }, new[] { key.FieldName, key.FKTableName, key.FKFieldName });

                // Given no table name, GetFKey reads the SysMasterDetailRelation row inserted
                // above for t_sys_role.
                key = Assert.Single(new SysRole().GetFKey());
                Assert.Equal(new[] { "group_id", "t_base_dictionary", "id" }, new[] { key.FieldName, key.FKTableName, key.FKFieldName });
            }
            finally
            {
                Db.Execute("drop table if exists t_test_detail, t_test_master");
                Db.Execute("delete from SysMasterDetailRelation where ObjectName = 't_sys_role'");
            }
        }

        [Fact]
        public void GetDefalutValueDataListsTheFieldsWithDefaults()
        {
            try
            {
                Db.Execute("create table t_test_defaults (id int primary key, qty int default 5, note varchar(10) default 'x', plain varchar(10))");

                SortedDictionary<string, object> defaults = new SysRole().GetDefalutValueData("t_test_defaults");

                // Only columns that have a default appear, sorted by name, so the plain column is
                // absent. note's value is checked only to contain "x", while qty's must equal the
                // string "5".
                Assert.Equal(new[] { "note", "qty" }, defaults.Keys);
                Assert.Contains("x", defaults["note"].ToString());
                Assert.Equal("5", defaults["qty"]);
            }
            finally
            {
                Db.Execute("drop table if exists t_test_defaults");
            }
        }

        [Fact]
        public void TheEntitySettingsRowGivesEachTableItsConnection()
        {
            // Appending an Application Name makes this string differ from the configured one. That
            // lets the test tell that the whole string was used as given.
            string whole = ConfigurationManager.AppSettings["otherConnString"] + ";Application Name=whole";
            try
            {
                AddEntitySetting("t_test_by_key", "otherConnString", "code");
                AddEntitySetting("t_test_whole", whole, "");

                DataTableBaseEntity byKey = Form("t_test_by_key");
                BaseEntityDataContext context = new BaseEntityDataContext(byKey);
                // conn_key here is an app settings key, which the context resolves to its value.
                // key_field "code" replaces the form's "id".
                Assert.Equal(ConfigurationManager.AppSettings["otherConnString"], context.DbConnention);
                Assert.Equal("SqlServer", context.DbType);
                Assert.Equal("code", byKey.TableKeyField);

                Assert.Equal(whole, new BaseEntityDataContext(Form("t_test_whole")).DbConnention);
                // An empty key_field leaves the form's own key field in place.
                Assert.Equal("id", new BaseEntityDataContext(Form("t_test_whole")).Entity.TableKeyField);

                context = new BaseEntityDataContext(Form("t_test_no_row"));
                // A table with no settings row falls back to the default connection and type, and
                // so does a context built with no entity.
                Assert.Equal(ConfigurationManager.AppSettings["defualtConnString"], context.DbConnention);
                Assert.Equal("SqlServer", context.DbType);
                Assert.Equal(ConfigurationManager.AppSettings["defualtConnString"], new BaseEntityDataContext().DbConnention);
                // With "noSuchKey" as the second argument, the type still comes out as SqlServer.
                context = new BaseEntityDataContext("otherConnString", "noSuchKey");
                Assert.Equal(ConfigurationManager.AppSettings["otherConnString"], context.DbConnention);
                Assert.Equal("SqlServer", context.DbType);

                AddEntitySetting("t_sys_role", "otherConnString", "id");
                DataTableBaseEntity role = new DataTableBaseEntity { TableName = "t_sys_role" };
                // SetConn applies t_sys_role's settings row before CreateDT, and the form then
                // holds one row.
                role.SetConn("t_sys_role");
                role.CreateDT();
                Assert.Equal(1, role.Count);
            }
            finally
            {
                Db.Execute("delete from t_set_entity where table_name in ('t_test_by_key', 't_test_whole', 't_sys_role')");
            }
        }

        [Fact]
        public void CreateDTGivesANewRowWithTheTableTypes()
        {
            DataTableBaseEntity form = Form("t_sys_user");

            form.CreateDT();

            // With no id given, CreateDT yields a one-row table whose columns take the database
            // column types and whose values start as DBNull.
            Assert.Equal(1, form.Count);
            Assert.Equal(typeof(Guid), form.DTable.Columns["id"].DataType);
            Assert.Equal(typeof(DateTime), form.DTable.Columns["effect_date"].DataType);
            Assert.Equal(typeof(int), form.DTable.Columns["status"].DataType);
            Assert.Equal(typeof(string), form.DTable.Columns["username"].DataType);
            Assert.Equal(DBNull.Value, form["username"]);
        }

        [Fact]
        public void CreateDTByIdOpensTheRowAndDeleteRemovesIt()
        {
            string tag = Guid.NewGuid().ToString();
            try
            {
                Guid id = AddRole("opened", tag);
                DataTableBaseEntity form = Form("t_sys_role");

                // Opening by id loads that row, and GetTableIdValue gives the id back as a string.
                form.CreateDT(id.ToString());
                Assert.Equal("opened", form["name"]);
                Assert.Equal(id.ToString(), form.GetTableIdValue());

                DataTableBaseEntity missing = Form("t_sys_role");
                missing.CreateDT(Guid.NewGuid().ToString());
                // An id with no matching row still yields one blank row rather than an empty
                // table.
                Assert.Equal(1, missing.Count);
                Assert.Equal(DBNull.Value, missing["name"]);

                Assert.True(form.Delete(id.ToString()));
                // The row is already gone, so the second Delete returns false.
                Assert.False(form.Delete(id.ToString()));
                Assert.Null(BaseEntity.GetList<SysRole>("t_sys_role", "description='" + tag + "'"));
            }
            finally
            {
                Db.Execute("delete from t_sys_role where description = @p0", tag);
            }
        }

        [Fact]
        public void CreateConfigDTOpensTheFormOnlyWithGridRows()
        {
            try
            {
                // These two t_set_datagrid rows for t_sys_function are what make CreateConfigDT
                // open the form and set IsSysAutoSave.
                Db.Execute("insert into t_set_datagrid (id, name, entity) values (@p0, 'name', 't_sys_function'), (@p1, 'code', 't_sys_function')", Guid.NewGuid(), Guid.NewGuid());

                DataTableBaseEntity form = Form("t_sys_function");
                form.CreateConfigDT("t_sys_function");
                Assert.True(form.IsSysAutoSave);
                Assert.Equal(1, form.Count);
                Assert.Equal(typeof(string), form.DTable.Columns["code"].DataType);

                DataTableBaseEntity plain = Form("t_sys_sequence");
                plain.CreateConfigDT("t_sys_sequence");
                Assert.False(plain.IsSysAutoSave);
                // t_sys_sequence has no grid rows, so no table is loaded and DTable stays null.
                Assert.Null(plain.DTable);
            }
            finally
            {
                Db.Execute("delete from t_set_datagrid where entity = 't_sys_function'");
            }
        }

        [Fact]
        public void AFailingQueryGivesNull()
        {
            // The missing table makes ExecuteQuery catch the error and return null.
            Assert.Null(new DbSql().ExecuteQuery("select * from t_no_such_table"));
        }
    }
}
