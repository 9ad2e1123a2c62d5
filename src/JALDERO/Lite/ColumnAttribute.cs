using System;

namespace JALDERO.Lite
{
    /// <summary>
    /// 数据字段标记.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
    }
}
