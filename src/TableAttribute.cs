/*
 * Marks an entity class with the table it maps to and that table's key field. It also holds an
 * optional identity column, which the constructor never sets and which stays empty unless assigned
 * through its property.
 */
using System;

namespace JALDERO.DBModule
{
    /// <summary>
    /// 实体映射表属性标记
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        private string tableName = string.Empty;
        private string guid = string.Empty;
        /// <summary>
        /// Stays string.Empty unless set. The entity tests expect SysRole's GetTableIdentity to be
        /// "" when no identity is given.
        /// </summary>
        private string identity = string.Empty;

        /// <summary>
        /// 初始化属性
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="guid">主键字段</param>
        public TableAttribute(string tableName, string guid)
        {
            this.tableName = tableName;
            this.guid = guid;
        }

        /// <summary>
        /// 映射的表名
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }
        /// <summary>
        /// 主键字段
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        /// <summary>
        /// 标识列
        /// </summary>
        public string Identity
        {
            get { return identity; }
            set { identity = value; }
        }
    }
}
