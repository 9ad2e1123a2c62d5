using System;
using System.Data;

namespace JALDERO.Lite
{
    /// <summary>
    /// 数据提供一接口.
    /// </summary>
    public interface IProvider
    {
        /// <summary>
        /// 打开数据源.
        /// </summary>
        /// <param name="connection">数据连接.</param>
        /// <returns>数据源.</returns>
        IDb OpenDb(IDbConnection connection);

        /// <summary>
        /// 打开数据源.
        /// </summary>
        /// <param name="connectString">数据连接.</param>
        /// <returns>数据源.</returns>
        IDb OpenDb(string connectString);

        /// <summary>
        /// 打开数据源.
        /// </summary>
        /// <returns>数据源.</returns>
        IDb OpenDb();
    }

    /// <summary>
    /// 数据表.
    /// </summary>
    public interface ITable
    {
        /// <summary>
        /// Gets 实体类.
        /// </summary>
        Type Class { get; }

        /// <summary>
        /// Gets 表名.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets Schema.
        /// </summary>
        string Schema { get; }

        /// <summary>
        /// Gets 数据字段.
        /// </summary>
        IColumn[] Columns { get; }
    }

    /// <summary>
    /// 数据字段.
    /// </summary>
    public interface IColumn
    {
        /// <summary>
        /// Gets 数据表.
        /// </summary>
        ITable Table { get; }

        /// <summary>
        /// Gets 字段名.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets 字段类型.
        /// </summary>
        Type DataType { get; }
    }
}
