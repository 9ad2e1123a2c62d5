using System.Configuration;
using System.Data.Common;
using System.Runtime.CompilerServices;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JALDERO.DBModule.Tests
{
    /// <summary>Joins the tests as a back end joins the library: the stand-in under "SqlServer"; and writes their rows.</summary>
    internal static class Db
    {
        [ModuleInitializer]
        internal static void Register()
        {
            DbProviderFactories.RegisterFactory("SqlServer", SqlServerFactory.Instance);
        }

        /// <summary>Runs sql with values as the parameters @p0, @p1, …</summary>
        internal static void Execute(string sql, params object[] values)
        {
            using (DbConnection conn = SqlServerFactory.Instance.CreateConnection())
            {
                conn.ConnectionString = ConfigurationManager.AppSettings["defualtConnString"];
                conn.Open();
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        DbParameter parameter = cmd.CreateParameter();
                        parameter.ParameterName = "p" + i;
                        parameter.Value = values[i];
                        cmd.Parameters.Add(parameter);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
