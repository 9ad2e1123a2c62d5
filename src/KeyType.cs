namespace JALDERO.DBModule
{
	/// <summary>
	/// 键类型
	/// </summary>
	public enum KeyType
	{
        /// <summary>
        /// 非键
        /// </summary>
		NoneKey =1,
        /// <summary>
        /// 主键
        /// </summary>
		PrimaryKey,
        /// <summary>
        /// 外键
        /// </summary>
		ForeignKey
	}
}
