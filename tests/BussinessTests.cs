/*
 * Checks key-field lookup for two kinds of entity: one mapped by attribute, where SysRole should
 * give ["id"], and a form on a table created with a two-column primary key. The test drops that
 * table again in finally.
 */
using JALDERO.DBModule.Sys;
using Xunit;

namespace JALDERO.DBModule.Tests
{
    /// <summary>Key fields through the business layer, FL.Bussiness, which the library loads by name.</summary>
    public class BussinessTests
    {
        [Fact]
        public void GetKeyGivesTheKeyFieldsOfTheEntityTable()
        {
            Assert.Equal(new[] { "id" }, new SysRole().GetKey());
            try
            {
                Db.Execute("create table t_test_two_keys (code varchar(10), line int, note varchar(10), primary key (code, line))");
                DataTableBaseEntity form = new DataTableBaseEntity { TableName = "t_test_two_keys" };
                form.CreateDT();

                // Both key columns come back, in their declared order.
                Assert.Equal(new[] { "code", "line" }, form.GetKey());

                form["code"] = "A1";
                Assert.Equal("A1", form.GetTableIdValue());
                // With no TableKeyField given, the form takes the first key column as its key
                // field, and GetTableIdValue reads that column's value.
                Assert.Equal("code", form.TableKeyField);
            }
            finally
            {
                Db.Execute("drop table if exists t_test_two_keys");
            }
        }
    }
}
