/*
 * Exercises entity behaviour on in-memory DataTables and objects, with no database involved. It
 * covers mapping rows onto typed entities, reading table name and key from the Table attribute,
 * and cloning, equality and comparison. It also covers setting fields by name, converting and
 * defaulting form values, and walking a DataTableBaseEntity row by row more than once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JALDERO.DBModule.Sys;
using Xunit;

namespace JALDERO.DBModule.Tests
{
    /// <summary>The jobs that need no database, on DataTables the tests build.</summary>
    public class EntityTests
    {
        /// <summary>
        /// Sets every compared field, so a Clone of this role equals it until one field changes.
        /// </summary>
        private static SysRole Role()
        {
            return new SysRole { id = Guid.NewGuid(), name = "admin", group_id = Guid.NewGuid(), add_time = new DateTime(2026, 1, 2, 3, 4, 5) };
        }

        [Fact]
        public void DatatableToObjectMapsEachRowByType()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(Guid));
            dt.Columns.Add("employee_id", typeof(Guid));
            dt.Columns.Add("status", typeof(int));
            dt.Columns.Add("effect_date", typeof(DateTime));
            dt.Columns.Add("username", typeof(string));
            Guid first = Guid.NewGuid(), employee = Guid.NewGuid();
            dt.Rows.Add(first, DBNull.Value, 3, new DateTime(2026, 5, 6, 7, 8, 9), "ann");
            dt.Rows.Add(Guid.NewGuid(), employee, 4, DBNull.Value, "bob");

            // DBNull in a nullable column maps to null. A Guid property with no matching column,
            // add_user, stays Guid.Empty.
            IList<SysUser> users = BaseEntity.DatatableToObject<SysUser>(dt);

            Assert.Equal(2, users.Count);
            Assert.Equal(first, users[0].id);
            Assert.Null(users[0].employee_id);
            Assert.Equal(3, users[0].status);
            Assert.Equal(new DateTime(2026, 5, 6, 7, 8, 9), users[0].effect_date);
            Assert.Equal("ann", users[0].username);
            Assert.Equal(employee, users[1].employee_id);
            Assert.Null(users[1].effect_date);
            Assert.Equal(Guid.Empty, users[1].add_user);
            // A table that has columns but no rows gives null.
            Assert.Null(BaseEntity.DatatableToObject<SysUser>(dt.Clone()));
        }

        [Fact]
        public void TypedEntityDescribesItselfFromItsTableAttribute()
        {
            SysRole role = Role();

            Assert.Equal("t_sys_role", role.GetTableName());
            Assert.Equal("id", role.GetTableKeyField());
            Assert.Equal(role.id.ToString(), role.GetTableIdValue());
            // The attribute sets no Identity, so the result is an empty string.
            Assert.Equal("", role.GetTableIdentity());
        }

        [Fact]
        public void CloneEqualsAndComparesAsTheOriginal()
        {
            SysRole role = Role();
            SysRole clone = (SysRole)role.Clone();

            Assert.NotSame(role, clone);
            Assert.True(role.Equals(clone));
            // CompareTo gives 0 for an equal clone, 1 once group_id differs, and -1 against null.
            Assert.Equal(0, role.CompareTo(clone));
            clone.group_id = null;
            Assert.False(role.Equals(clone));
            Assert.Equal(1, role.CompareTo(clone));
            Assert.Equal(-1, role.CompareTo(null));
            // Two blank SysTableFKey instances do not count as equal.
            Assert.False(new SysTableFKey().Equals(new SysTableFKey()));
        }

        [Fact]
        public void SetFieldValueSetsAPropertyOrAColumn()
        {
            SysUser user = new SysUser();
            Guid id = Guid.NewGuid();
            user.SetFieldValue(user, "id", id);
            // The string "7" is converted to the int property type, while "x" throws
            // FormatException.
            user.SetFieldValue(user, "status", "7");
            user.SetFieldValue(user, "expire_date", new DateTime(2027, 1, 1));
            Assert.Equal(id, user.id);
            Assert.Equal(7, user.status);
            Assert.Equal(new DateTime(2027, 1, 1), user.expire_date);
            Assert.Throws<FormatException>(() => user.SetFieldValue(user, "status", "x"));

            DataTable dt = new DataTable();
            dt.Columns.Add("name", typeof(string));
            DataTableBaseEntity row = new DataTableBaseEntity(dt);
            // When the target is a DataTableBaseEntity, the value goes into its column rather than
            // into a property.
            user.SetFieldValue(row, "name", "carol");
            Assert.Equal("carol", row["name"]);
        }

        [Fact]
        public void FormInMemoryConvertsFillsAndGivesItsKeys()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(Guid));
            dt.Columns.Add("name", typeof(string));
            dt.Columns.Add("qty", typeof(int));
            dt.Columns.Add("price", typeof(decimal));
            dt.Columns.Add("rate", typeof(double));
            dt.Columns.Add("add_time", typeof(DateTime));
            dt.Columns.Add("ok", typeof(bool));
            DataTableBaseEntity form = new DataTableBaseEntity(dt);
            // A form built on an empty DataTable is given one row.
            Assert.Equal(1, form.Count);

            // GetFieldValueList replaces DBNull with type defaults: Guid.Empty for Guid, zero for
            // the numeric columns, and a fixed default date for DateTime.
            SortedDictionary<string, object> filled = form.GetFieldValueList();
            Assert.Equal(Guid.Empty, filled["id"]);
            Assert.Equal(new DateTime(1900, 1, 1), filled["add_time"]);
            Assert.Equal(0, filled["qty"]);
            Assert.Equal(0m, filled["price"]);
            Assert.Equal(0d, filled["rate"]);
            // GetFiledList maps each column name to its full .NET type name.
            Assert.Equal("System.Decimal", form.GetFiledList()["price"]);

            // Strings are converted to each column's type, and an empty string for the Guid key
            // produces a new Guid. The "missing" entry has no column and is ignored.
            form.SetValue(new Dictionary<string, object> { { "id", "" }, { "name", "n" }, { "qty", "12" }, { "price", "2.5" }, { "add_time", "2026-03-04" }, { "ok", "true" }, { "missing", 1 } });
            Assert.NotEqual(Guid.Empty, form["id"]);
            Assert.Equal(12, form["qty"]);
            Assert.Equal(2.5m, form["price"]);
            Assert.Equal(new DateTime(2026, 3, 4), form["add_time"]);
            Assert.Equal(true, form["ok"]);
            // TableGuidKey reads the key field's value as a Guid.
            Assert.Equal((Guid)form["id"], form.TableGuidKey);

            // Unparsable strings fall back to the same defaults as GetFieldValueList instead of
            // throwing.
            form.SetValue(new Dictionary<string, object> { { "id", "bad" }, { "qty", "x" }, { "price", "x" }, { "rate", "x" }, { "add_time", "x" }, { "ok", "x" } });
            Assert.Equal(Guid.Empty, form["id"]);
            Assert.Equal(0, form["qty"]);
            Assert.Equal(0m, form["price"]);
            Assert.Equal(0d, form["rate"]);
            Assert.Equal(new DateTime(1900, 1, 1), form["add_time"]);
            Assert.Equal(false, form["ok"]);

            // null is stored as DBNull.Value.
            form["name"] = null;
            Assert.Equal(DBNull.Value, form["name"]);
            // AddColums maps type names to column types: "int" to Int32, "text" to String, and
            // "long" to Int64.
            form.AddColums("code", "int");
            form.AddColums("note", "text");
            Assert.Equal(typeof(int), form.DTable.Columns["code"].DataType);
            Assert.Equal(typeof(string), form.DTable.Columns["note"].DataType);
            form["code"] = 42;
            form.TableKeyField = "code";
            // After the key field switches to code, TableIntKey reads 42.
            Assert.Equal(42, form.TableIntKey);
            form.AddColums("big", "long");
            // 3000000000 is beyond Int32's range, which confirms that the long column holds Int64.
            form["big"] = 3000000000L;
            Assert.Equal(3000000000L, form.GetFieldValueList()["big"]);
        }

        [Fact]
        public void WalkingATableYieldsEachRowInOrderEveryTime()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("n", typeof(int));
            dt.Rows.Add(1);
            dt.Rows.Add(2);
            dt.Rows.Add(3);
            DataTableBaseEntity table = new DataTableBaseEntity(dt);

            // Two full walks check that each foreach starts again from the first row and yields 1,
            // 2, 3 both times.
            for (int walk = 0; walk < 2; walk++)
            {
                List<object> seen = new List<object>();
                foreach (DataTableBaseEntity row in table)
                {
                    seen.Add(row["n"]);
                }
                Assert.Equal(new object[] { 1, 2, 3 }, seen);
            }
            Assert.Equal(3, table.Count);
            table.MoveNext();
            // After a partial MoveNext, Reset returns to before the first row, so the next
            // MoveNext lands on n = 1.
            table.Reset();
            Assert.True(table.MoveNext());
            Assert.Equal(1, ((DataTableBaseEntity)table.Current)["n"]);
        }
    }
}
