// SQL Server stand-in: not SQL Server. A provider factory that the program registers under "SqlServer";
// it hands the library's SQL on to PostgreSQL through Npgsql, rewriting the two T-SQL forms PostgreSQL lacks.
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() => new NpgsqlConnection();

        public override DbCommand CreateCommand() => new SqlServerCommand();
    }

    /// <summary>A command that rewrites "select top N rest" to "select rest limit N" and "[name]" to "name".</summary>
    public class SqlServerCommand : NpgsqlCommand
    {
        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex Bracketed = new Regex(@"\[([A-Za-z_]\w*)\]");

        public override string CommandText
        {
            get => base.CommandText;
            set => base.CommandText = value == null ? null : Top.Replace(Bracketed.Replace(value, "$1"), "select $2 limit $1");
        }
    }
}
