/*
 * Finds the key columns of an entity's table. A DataTableBaseEntity gives the primary key columns
 * of the DataTable it holds, and any other entity gives the single key field that its
 * GetTableKeyField reports. GetKeyField takes the first name from whichever list results.
 */
namespace FL.Bussiness
{
    using System.Linq;
    using JALDERO.DBModule;

    /// <summary>
    /// 业务基类: 实体表的主键字段
    /// </summary>
    public class BaseBussnies
    {
        private BaseEntity entity;

        public BaseBussnies(BaseEntity entity)
        {
            this.entity = entity;
        }

        #region 获得主键字段 GetKey()
        /// <summary>
        /// 获得实体表的主键字段: 数据表实体取所载表的主键列, 其他实体取Table属性标记的主键
        /// </summary>
        /// <returns></returns>
        public string[] GetKey()
        {
            DataTableBaseEntity dataTable = entity as DataTableBaseEntity;

            if (dataTable != null)
            {
                // The order follows DTable.PrimaryKey, so a table keyed on (code, line) yields
                // ["code", "line"]. A table with no primary key yields an empty array.
                return dataTable.DTable.PrimaryKey.Select(column => column.ColumnName).ToArray();
            }
            return new string[] { entity.GetTableKeyField() };
        }
        #endregion

        #region 获得主键字段 GetKeyField()
        /// <summary>
        /// 获得第一个主键字段, 没有主键时返回null
        /// </summary>
        /// <returns></returns>
        public string GetKeyField()
        {
            // FirstOrDefault turns an empty key array into null.
            return GetKey().FirstOrDefault();
        }
        #endregion
    }
}
