/*
 * Holds three strings, an ID, a details table name and a primary key, with no base class,
 * serialization or column attributes, so it is a plain in-memory object.
 */
namespace JALDERO.DBModule.Sys
{
    /// <summary>
    /// 表单对象
    /// </summary>
    public class SysDetailsItem
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _DetailsTableName;
        public string DetailsTableName
        {
            get { return _DetailsTableName; }
            set { _DetailsTableName = value; }
        }

        private string _PrimaryKey;
        public string PrimaryKey
        {
            get { return _PrimaryKey; }
            set { _PrimaryKey = value; }
        }
	}
}
