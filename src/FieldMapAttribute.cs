/*
 * Carries per-member mapping metadata, such as names, a column, an increment flag and a key kind,
 * as plain get/set properties over private fields with empty or off defaults. The class checks
 * nothing, so the code that reads the attribute decides what each value means. Without an
 * AttributeUsage, it can be placed on any target, once per target.
 */
using System;

namespace JALDERO.DBModule
{
    /// <summary>
    /// 字段映射属性标记
    /// </summary>

    public class FieldMapAttribute : Attribute
    {
        private string memberName = string.Empty;
        private object memberValue = null;
        private string column = string.Empty;
        private bool increment = false;  //是否是增量列
        /// <summary>
        /// Starts as KeyType.NoneKey, so a member counts as no key unless Key is set where the
        /// attribute is applied.
        /// </summary>
        private KeyType key = KeyType.NoneKey;

        /// <summary>
        /// 初始化属性
        /// </summary>
        public FieldMapAttribute() { }
              
        /// <summary>
        /// 映射的成员/属性的名称
        /// </summary>
        public string MemberName
        {
            get { return memberName; }
            set { memberName = value; }
        }
        /// <summary>
        /// 映射成员的值
        /// </summary>
        public object MemberValue
        {
            get { return memberValue; }
            set { memberValue = value; }
        }          
           
        /// <summary>
        /// 指定DB列名
        /// </summary>
        public string Column
        {
            get { return column; }
            set { column = value; }
        }
        /// <summary>
        /// 标明该属性是否是增量列
        /// </summary>
        public bool Increment
        {
            get { return increment; }
            set { increment = value; }
        }
        /// <summary>
        /// 标明是否为查询主键列及主键的排序方式
        /// </summary>
        public KeyType Key
        {
            get { return key; }
            set { key = value; }
        }
    } 
}
