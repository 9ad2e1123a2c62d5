/*
 * Runs SQL through whichever ADO.NET provider factory is registered under the database type name,
 * using "SqlServer" when none is given. CreateCommand builds each command with its own newly
 * opened connection. ExecuteQuery and RunSqlCommand dispose both the command and that connection
 * when done, so no connection is held between calls.
 */
namespace FL.DAL
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// 数据库访问: 由调用程序按数据库类型名注册的ADO.NET提供程序执行SQL
    /// </summary>
    public class DbSql
    {
        private string connString;

        private string dbType;

        /// <summary>
        /// Reads the connection string and database type from the app settings keys exactly as
        /// spelled here.
        /// </summary>
        public DbSql()
            : this(ConfigurationManager.AppSettings["defualtConnString"], ConfigurationManager.AppSettings["defualtDbType"])
        {
        }

        public DbSql(string connString, string dbType)
        {
            this.connString = connString;

            this.dbType = string.IsNullOrEmpty(dbType) ? "SqlServer" : dbType;
        }

        #region 查询 ExecuteQuery
        /// <summary>
        /// 执行查询, 返回结果及其主键信息; 失败返回null
        /// 不强制约束, 以便新表单行的主键可以为空
        /// </summary>
        public DataTable ExecuteQuery(string sql)
        {
            try
            {
                using (DbCommand cmd = CreateCommand(sql))
                using (cmd.Connection)
                using (DbDataReader reader = cmd.ExecuteReader(CommandBehavior.KeyInfo))
                {
                    // CommandBehavior.KeyInfo lets Load fill in the table's PrimaryKey columns
                    // along with the rows.
                    DataTable dt = new DataSet() { EnforceConstraints = false }.Tables.Add();

                    dt.Load(reader);

                    return dt;
                }
            }
            catch (Exception)
            {
                // Any failure comes back as null, so callers must check for null. The failure may
                // come from the factory lookup, opening the connection or the SQL itself.
                return null;
            }
        }
        #endregion

        #region 执行命令 RunSqlCommand
        /// <summary>
        /// 执行命令, 返回受影响的行数
        /// </summary>
        public int RunSqlCommand(string sql)
        {
            using (DbCommand cmd = CreateCommand(sql))
            using (cmd.Connection)
            {
                // Unlike ExecuteQuery, this method lets exceptions reach the caller.
                return cmd.ExecuteNonQuery();
            }
        }
        #endregion

        /// <summary>
        /// 由数据库类型注册的提供程序创建命令及其已打开的连接
        /// </summary>
        private DbCommand CreateCommand(string sql)
        {
            // GetFactory throws if nothing is registered under dbType, so a factory must be
            // registered before the first call. The tests and the example register one under
            // "SqlServer".
            DbProviderFactory factory = DbProviderFactories.GetFactory(dbType);

            DbCommand cmd = factory.CreateCommand();

            cmd.Connection = factory.CreateConnection();

            cmd.Connection.ConnectionString = connString;

            cmd.CommandText = sql;

            // The connection is opened before return, and the caller disposes of it through
            // cmd.Connection.
            cmd.Connection.Open();

            return cmd;
        }
    }
}
