namespace JALDERO.DBModule.Sys
{
    /// <summary>
    /// 表的外键: 本表字段, 外键表名, 外键表字段
    /// </summary>
    [System.Serializable]
    public class SysTableFKey : BaseEntity
    {
        public string FieldName { get; set; }

        public string FKTableName { get; set; }

        public string FKFieldName { get; set; }
    }
}
