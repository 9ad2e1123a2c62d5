/*
 * Declares cell data types with explicit values from 1 to 12, and operation states where New is 0,
 * Edit is 1 and Delelte is 2.
 */
namespace JALDERO.DBModule
{
	/// <summary>
	/// 表单元格类型
	/// </summary>
	public enum DataType
	{
		String = 1,
		SmallInt = 2,
		Interger = 3,
		Bigint = 4,
		Date = 5,
		Boolean = 6,
		TinyInt7 = 7,
		Single = 8,
		Double = 9,
		Currency = 10,
		Decimal = 11,
        Binary = 12
	}

    /// <summary>
    /// 数据操作状态
    /// </summary>
    public enum WorkState
    {
        New = 0,
        Edit,
        Delelte,
    }
}
