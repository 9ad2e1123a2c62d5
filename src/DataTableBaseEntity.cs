/*
 * Wraps a DataTable and one current DataRow, so rows can be read and written by column name
 * without a compiled entity class. Schema and rows are fetched through DbSql on the connection
 * held by DataContext. Every CreateDT variant leaves DRow pointing at a row, appending a blank one
 * when the table is empty. Value helpers convert between text and column types. The object
 * enumerates its own rows as new wrappers, keeping the cursor in its own _Current field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Collections;
using FL.DAL;

namespace JALDERO.DBModule
{
    /// <summary>
    /// EntityData类
    /// 对联合表用接口方式查询，数据格式转对象
    /// </summary>
    public class DataTableBaseEntity : BaseEntity,IEnumerable, IEnumerator
    {
        public DataRow DRow { get; set; }

        /// <summary>
        /// Enumeration cursor shared by every foreach over this object, since GetEnumerator returns
        /// this; -1 means before the first row.
        /// </summary>
        public int _Current = -1;

        public DataTableBaseEntity()
        {
        }

        //构造函数
        public DataTableBaseEntity(DataRow row)
        {
            // Nothing else is copied here, so wrappers built from a row, including those yielded
            // by enumeration, have no TableName or key settings.
            DRow = row;
            DTable = DRow.Table;
        }

        //构造函数
        public DataTableBaseEntity(DataTable dt)
        {
            CreateDT(dt);
        }

        //创建表
        public void CreateDT(DataTable dt)
        {
            // DRow always ends up set. An empty table gets a new blank row appended, so later
            // DRow[...] reads see default cell values instead of failing; otherwise the first row
            // becomes current.
            DTable = dt;
            if (DTable.Rows.Count == 0)
            {
                DRow = dt.NewRow();

                DTable.Rows.Add(DRow);
            }
            else
            {
                DRow = dt.Rows[0];
            }
        }

        /// <summary>
        /// Builds a schema-only table from the columns listed for tableName in t_set_datagrid, plus
        /// the key column. Rows code and name with key id give Select top 0 code,name,id. A blank
        /// row is then added and IsSysAutoSave is set. When the query returns null or no
        /// configuration rows, the current table stays as it was.
        /// </summary>
        public void CreateConfigDT(string tableName)
        {
            DataTable dt = new DbSql(DataContext.DbConnention, DataContext.DbType)

                .ExecuteQuery("select name from [t_set_datagrid] where entity='" + EscapeSql(tableName) + "'");
            if (dt == null)
            {
               
            }
            else 
            {
                if (dt.Rows.Count == 0)
                {
                    return;
                }
                string fields = string.Empty;

                foreach (DataRow row in dt.Rows)
                {
                    fields += row.ItemArray[0].ToString() + ",";
                }
                fields += TableKeyField;

                
                DataTable dataTable = new DbSql(DataContext.DbConnention, DataContext.DbType)

               .ExecuteQuery("Select top 0 " + fields + " from " + tableName);

                CreateDT(dataTable);
                IsSysAutoSave = true;
            }
       
        }

        public bool IsSysAutoSave { get; set; }

        //创建表
        public void CreateDT()
        {
            //获取服务器表信息
            DataTable dt = new DbSql(DataContext.DbConnention,DataContext.DbType)

                .ExecuteQuery("Select top 0 * from " + TableName);

            // top 0 returns only the schema, so CreateDT(dt) appends a single blank row for a new
            // record.
            CreateDT(dt);
        }

        //创建表
        public void CreateDT(string id)
        {
            //获取服务器表信息
            DataTable dt = new DbSql(DataContext.DbConnention, DataContext.DbType)

                .ExecuteQuery("Select top 1 * from " + TableName+" where  "+TableKeyField+"='"+EscapeSql(id)+"'");

            // When no row has that key the result is empty, and the wrapper gets a blank new row
            // instead of failing. TableKeyField must be set beforehand because it names the filter
            // column.
            CreateDT(dt);
        }

        /// <summary>
        /// Returns true when at least one row was deleted. TableName and TableKeyField must be set,
        /// and id is escaped as a quoted literal.
        /// </summary>
        public bool Delete(string id)
        {

            int count = new DbSql(DataContext.DbConnention, DataContext.DbType)

                .RunSqlCommand("Delete from " + TableName + " where  " + TableKeyField + "='" + EscapeSql(id) + "'");
            return count>0;
        }

        /// <summary>
        /// 获得当前类的主键字段
        /// </summary>
        /// <returns></returns>
        public override string GetTableKeyField()
        {
            // Unlike the base version, this always asks the business class. The t_set_entity
            // key_field is reached only through TableKeyField, which GetTableIdValue checks first.
            object[] obj = new object[] { this };

            object bussiness = CreateInstance("FL.Bussiness.BaseBussnies", "FL.Bussiness", obj);

            Type type = bussiness.GetType();


            object key = type.InvokeMember("GetKeyField", System.Reflection.BindingFlags.InvokeMethod, null, bussiness, null);

            return key as string;
        }


        /// <summary>
        /// Normalizes the current row in place before snapshotting it, so calling this changes
        /// DRow. Empty Guid cells become Guid.Empty and empty DateTime cells become 1900-01-01.
        /// Decimal, double and any type whose name contains int are reparsed with 0 as the
        /// fallback. Example: a DBNull Int32 cell gives "" as text, TryParse fails, and 0 is
        /// written back.
        /// </summary>
        public SortedDictionary<string, object> GetFieldValueList()
        {
            SortedDictionary<string, object> FieldValue = new SortedDictionary<string, object>();

            for (int i = 0; i < this.DTable.Columns.Count; i++)
            {
                string field = this.DTable.Columns[i].ColumnName;

                string ftype = this.DTable.Columns[i].DataType.FullName;

                if (ftype == "System.Guid")
                {
                    if (DRow[field].ToString() == "")
                    {
                        DRow[field] = Guid.Empty;
                    }
                }
                if (ftype == "System.DateTime")
                {
                    if (DRow[field].ToString() == "")
                    {
                        DRow[field] = "1900-01-01";
                    }
                }
                if ( ftype == "System.Decimal" )
                {
                    decimal dc = 0;

                    decimal.TryParse(DRow[field].ToString(),out dc);

                    DRow[field] =  dc;
                }
                if (ftype == "System.Double" )
                {
                    double dc = 0;

                    double.TryParse(DRow[field].ToString(), out dc);

                    DRow[field] = dc;
                }
                if (ftype.ToLower().Contains("int"))
                {
                    long dc = 0;

                    long.TryParse( DRow[field].ToString(), out dc);

                    DRow[field] =  dc;
                }
                // Column names are unique within a DataTable, so Add never meets a duplicate key
                // here.
                FieldValue.Add(field, DRow[field]);
            }

            return FieldValue;
        }

        /// <summary>
        /// Maps each column name to its type's full name, such as System.Int32; SetValue switches
        /// on exactly these strings.
        /// </summary>
        public SortedDictionary<string, object> GetFiledList()
        {
            SortedDictionary<string, object> FieldValue = new SortedDictionary<string, object>();

            for (int i = 0; i < this.DTable.Columns.Count; i++)
            {
                string field = this.DTable.Columns[i].ColumnName;

                FieldValue.Add(field, this.DTable.Columns[i].DataType.ToString());
            }

            return FieldValue;
        }


        public Dictionary<string, object> FieldValue { get; set; }

        public string _SubRows { get; set; }

        /// <summary>
        /// Copies each value whose key names a column of the current table and silently skips the
        /// rest, converting by the column's type name. Text that does not parse falls back to zero,
        /// false, 1900-01-01 or Guid.Empty. Types outside the switch pass through unchanged.
        /// Example: qty = "abc" for an Int32 column stores 0.
        /// </summary>
        public virtual void SetValue(Dictionary<string, object> fieldValue)
        {
            SortedDictionary<string, object> dic = GetFiledList();

            foreach (KeyValuePair<string, object> kv in fieldValue)
            {
                if (!dic.ContainsKey(kv.Key))
                {
                    continue;
                }

                string type = dic[kv.Key] as string;

                object value = kv.Value;

                switch (type)
                {
                    case "System.String":
                        value = kv.Value;
                        break;
                    case "System.Decimal":
                           
                        try
                        {
                            value = Decimal.Parse(kv.Value.ToString());
                        }
                        catch
                        {
                            value = 0d;
                        }
                        break;
                    case "System.Int32":
                            
                        try
                        {
                            value = Int32.Parse(kv.Value.ToString());
                        }
                        catch
                        {
                            value = 0;
                        }
                        break;
                    case "System.Int16":
                           
                        try
                        {
                            value = Int16.Parse(kv.Value.ToString());
                        }
                        catch
                        {
                            value = 0;
                        }
                        break;
                    case "System.DateTime":
                          
                        try
                        {
                            value = DateTime.Parse(kv.Value.ToString());
                        }
                        catch
                        {
                            value = DateTime.Parse("1900-01-01");
                        }
                        break;
                    case "System.Guid":
                           
                        try
                        {
                            // An empty string for a Guid column produces a fresh Guid. A null
                            // value makes ToString throw and ends up as Guid.Empty.
                            if (kv.Value as string == "")
                            {
                                value = Guid.NewGuid();
                            }
                            else
                            {
                                value = Guid.Parse(kv.Value.ToString());
                            }

                        }
                        catch
                        {
                            value = Guid.Empty;
                        }
                        break;
                    case "System.Int64":
                            
                        try
                        {
                            value = Int64.Parse(kv.Value.ToString());
                        }
                        catch
                        {
                            value = 0d;
                        }
                        break;
                    case "System.Boolean":
                          
                        try
                        {
                            value = Boolean.Parse(kv.Value.ToString());
                        }
                        catch
                        {
                            value = false;
                        }
                        break;
                    case "System.Double":
                         
                        try
                        {
                            value = Double.Parse(kv.Value.ToString());
                        }
                        catch
                        {
                            value = 0;
                        }
                        break;
                    default:
                        break;
                }

                this.SetValue(kv.Key, value);
            }
        }

        /// <summary>
        /// Null is stored as DBNull.Value, the DataRow's marker for a missing value; an unknown
        /// column name throws from the DataRow indexer.
        /// </summary>
        public virtual void SetValue(string key, Object value)
        {
            DRow[key] = value == null ? System.DBNull.Value : value;
        }

        /// <summary>
        /// 索引传值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object this[string key]
        {
            get
            {
                if (DRow[key] == null)
                {
                    throw new Exception("不存在列名:" + key);
                }
                else
                {
                    return DRow[key];
                }
            }
            // Writes use the same null-to-DBNull mapping as SetValue.
            set
            {
                if (DRow[key] != value)
                {
                    DRow[key] = value == null ? System.DBNull.Value : value;
                }
            }
        }

        public string EntityJson { get; set; }

        public DataTable DTable { get; set; }

        /// <summary>
        /// Any unrecognised name, including a differently cased one such as String, adds a string
        /// column.
        /// </summary>
        public void AddColums(string field, string dataType)
        {
            switch (dataType)
            {
                case "string":
                    this.DTable.Columns.Add(field, System.Type.GetType("System.String"));
                    break;
                case "guid":
                    this.DTable.Columns.Add(field, System.Type.GetType("System.Guid" ));
                    break;
                case "datetime":
                    this.DTable.Columns.Add(field, System.Type.GetType("System.DateTime"));
                    break;
                case "int":
                    this.DTable.Columns.Add(field, System.Type.GetType("System.Int32"));
                    break;
                case "long":
                    this.DTable.Columns.Add(field, System.Type.GetType("System.Int64"));
                    break;
                case "bool":
                    this.DTable.Columns.Add(field, System.Type.GetType("System.Boolean"));
                    break;
                case "number":
                    this.DTable.Columns.Add(field, System.Type.GetType("System.Double"));
                    break;
                default:
                    this.DTable.Columns.Add(field, System.Type.GetType("System.String"));
                    break;
            }
        }

        /// <summary>
        /// Returns a new, unrelated empty table; DTable is not changed.
        /// </summary>
        public DataTable DataTableNew()
        {
            return new DataTable();
        }

        public string KeyFieldDataType { get; set; }
        public string TableName { get; set; }

        /// <summary>
        /// Defaults TableKeyField to id on first use. Key text containing a hyphen is parsed as a
        /// Guid. Any other value, including DBNull, yields a new random Guid on each read, so two
        /// reads of the same row can differ.
        /// </summary>
        public Guid TableGuidKey
        {
            get
            {
                if (string.IsNullOrEmpty(TableKeyField))
                {
                    TableKeyField = "id";
                }
                if (DRow[TableKeyField].ToString().IndexOf("-") > -1)
                {
                    return Guid.Parse(DRow[TableKeyField].ToString());
                }
                return Guid.NewGuid();
            }
        }

        /// <summary>
        /// Returns the key as an int when its text has no hyphen and parses, and 0 otherwise; 123
        /// gives 123, and a Guid string gives 0.
        /// </summary>
        public int TableIntKey
        {
            get {
                    if (string.IsNullOrEmpty(TableKeyField))
                    {
                        TableKeyField = "id";
                    }
                    if (DRow[TableKeyField].ToString().IndexOf("-") < 0)
                    {
                        int k = 0;
                        int.TryParse( DRow[TableKeyField].ToString(),out k);
                        return k;
                    }
                    return 0;
                }
        }

        public int Count
        {
            get
            {
                return DTable==null?0: DTable.Rows.Count;
            }
        }

        /// <summary>
        /// Returns itself without resetting. A foreach that runs to the end resets the cursor
        /// through MoveNext, but after leaving a loop early, call Reset before enumerating again.
        /// </summary>
        public IEnumerator GetEnumerator() 
        {

            return this;
        }

        public object Current
        {
            get
            {
                // Each read builds a new wrapper around the current row. Changes made through it
                // reach the shared DataRow, but TableName and key settings are not carried over.
                return new DataTableBaseEntity( DTable.Rows[_Current]) ;
            }
        }
        public bool MoveNext()
        {
            // Advances while a next row exists. Past the last row, or on an empty table, it puts
            // the cursor back to -1 so the next foreach starts at the first row.
            if (_Current < DTable.Rows.Count-1 && DTable.Rows.Count>=1)
            {
                _Current++;

                return true;
            }
            else
            {
                _Current = -1;

                return false;
            }
        }

 

        public void Reset()
        {
            _Current = -1;
        }
    }

    public class EntityKeyWord
    {
        public string KeyWord { get; set; }

        public Object value { get; set; }
    }
}
