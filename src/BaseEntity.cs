/*
 * Provides the reflection-based base for entities. It turns DataTable rows into typed objects by
 * matching public property names to column names, and copies and compares entities property by
 * property. It resolves table name, key field and identity from TableAttribute, or, for
 * DataTableBaseEntity rows, from the row object and a business class loaded by name. Settings come
 * from DbSql queries against t_set_entity, t_sys_lib and the SQL Server catalogs, and SetConn
 * pushes the found connection into the lazily built DataContext. Several helpers return null
 * rather than an empty list when nothing matches, and callers such as GetFKey() depend on that.
 */
namespace JALDERO.DBModule
{
    using FL.DAL;
    using JALDERO.DBModule.Sys;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Data;

    [Serializable]
    public  class BaseEntity
    {
        #region 私有变量

        /// <summary>
        /// Built on demand by DataContext. It is not public, so GetProperties never sees it, and
        /// Clone and DatatableToObject never copy it; each new instance builds its own.
        /// </summary>
        private BaseEntityDataContext dbContext;
        #endregion

        #region 内部类
        /// <summary>
        /// Always returns a context: the first read, or assigning null, builds one for this entity.
        /// That constructor immediately runs its own t_set_entity lookup, so touching this property
        /// can query the database.
        /// </summary>
        internal BaseEntityDataContext DataContext
        {
            get
            {
                if (dbContext == null)
                {
                    dbContext = new BaseEntityDataContext(this);
                }
                return dbContext;
            }
            set
            {
                if (value == null)
                {
                    dbContext = new BaseEntityDataContext(this);
                }
                else
                {
                    dbContext = value;
                }
            }
        }
        #endregion

        #region 克隆
        /// <summary>
        /// Makes a shallow copy through the parameterless constructor of the runtime type. Only
        /// public properties that are both readable and writable and hold a non-null value are
        /// copied, and reference values are shared with the original rather than duplicated.
        /// </summary>
        public virtual BaseEntity Clone()
        {

            //获得对象类型
            Type type = this.GetType();

            //创建一个新的满足我传递过来的类型参数的对象
            BaseEntity t = (BaseEntity)Activator.CreateInstance(type);

            //获得对象的属性集合
            //类.GetProperties()：获得该类的所有属性
            PropertyInfo[] propertys = this.GetType().GetProperties();

            // Properties whose type implements ICollection (arrays, List<T>, dictionaries) are
            // skipped, so on the copy they keep whatever the constructor gave them.
            foreach (PropertyInfo p in propertys)
            {
                //获取到的每一个属性对象都是类中的属性
                //根据属性名称获取类型的属性
                PropertyInfo pr = type.GetProperty(p.Name);

                //如果当前属性没有则返回
                if (pr == null)
                    continue;

                //如果新对象的属性可写则赋值
                if (pr.CanWrite && pr.CanRead)
                {
                    //获取当前类指定属性的值
                    object value = pr.GetValue(this, null);

                    //如果当前属性的值为空则不用赋值
                    if (value == null)
                        continue;

                    //判断获取到的属性是否是一个集合类型，集合类型不复制
                    //类型.GetInterface("接口名",true)：判断该类型中是否具备指定接口，有则返回接口
                    if (pr.PropertyType.GetInterface(typeof(ICollection).ToString(), true) == null)
                    {
                        //新创建对象的新的属性赋值
                        pr.SetValue(t, value, null);
                    }
                }
            }

            //返回新对象
            return t;
        }

       #endregion

        #region 获得表数据记录
        /// <summary>
        /// Selects every column of tablename filtered by condition, both inserted verbatim, so the
        /// condition must already carry quoted literals, for example "code='" + EscapeSql(x) + "'".
        /// Returns null, not an empty list, when no row matches.
        /// </summary>
        public static IList<T> GetList<T>(string tablename, string condition)
            where T : BaseEntity 
        {
            //创建sql数据库访问对象
            DbSql _sqlHelper = new DbSql();
            //创建sql字符串

            string sql = "select * from " + tablename+" where " +condition;
            
          
            DataTable dt = _sqlHelper.ExecuteQuery(sql);

            return DatatableToObject<T>(dt);
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal: a'b becomes
            // a''b. Null stays null, which string.Format then writes as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        #region  GetFKey 获得表的外键表名
        /// <summary>
        /// 通过系统查询获取外键表
        /// </summary>
        /// <param name="Table"></param>
        /// <returns></returns>
        public IList<SysTableFKey> GetFKey(string Table)
        {
                // Joins two reads of the SQL Server catalogs on the constraint id. t1 gives the
                // local column of each foreign key whose parent object is Table, and t2 gives the
                // referenced table and column. The aliases FieldName, FKTableName and FKFieldName
                // match the SysTableFKey property names that DatatableToObject maps by. A table
                // without foreign keys yields null.
                string sql = string.Format(@"select t1.name as FieldName, t2.rtableName as FKTableName,
            t2.name as FKFieldName from (select col.name, f.constid as temp  from syscolumns col,sysforeignkeys f  where f.fkeyid=col.id  and f.fkey=col.colid  and f.constid in  
            ( select distinct(id)     from sysobjects    where OBJECT_NAME(parent_obj)='{0}'
                and xtype='F'   )  ) as t1 , (
            select OBJECT_NAME(f.rkeyid) as rtableName,col.name, f.constid as temp  from 
            syscolumns col,sysforeignkeys f  
            where f.rkeyid=col.id  and f.rkey=col.colid  
            and f.constid in  ( select distinct(id)    from sysobjects   
             where OBJECT_NAME(parent_obj)='{0}'    and xtype='F'  ) )
             as t2 where t1.temp=t2.temp", EscapeSql(Table));
                DbSql dbSql = new DbSql();
                DataTable dt = dbSql.ExecuteQuery(sql);
                return BaseEntity.DatatableToObject<SysTableFKey>(dt);
        }
        #endregion

        /// <summary>
        /// Reads the same three columns from SysMasterDetailRelation rows whose ObjectName equals
        /// Table, so the result has the same shape as GetFKey(string) and can stand in for it.
        /// </summary>
        public IList<SysTableFKey> GetFKey2(string Table)
        {
            string sql = string.Format(@"select FieldName, FKTableName, FKFieldName 
                                                from dbo.SysMasterDetailRelation 
                                                where ObjectName='{0}'", EscapeSql(Table));
            DbSql dbSql = new DbSql();
            DataTable dt = dbSql.ExecuteQuery(sql);
            return BaseEntity.DatatableToObject<SysTableFKey>(dt);
        }
        #region  GetFKey 获得当前Entity的外键表
        /// <summary>
        /// 获取当前Entity表的外键表
        /// </summary>
        /// <returns></returns>
        public IList<SysTableFKey> GetFKey()
        {
            // Catalog foreign keys take priority. The SysMasterDetailRelation lookup runs only
            // when the catalog query found no rows, which DatatableToObject reports as null; both
            // lookups may still give null.
            IList<SysTableFKey> fkList= GetFKey(this.GetTableName());
            if (fkList == null)
            {
                fkList = GetFKey2(this.GetTableName());
            }
            return fkList;
        }
        #endregion

        #region 数据检查提示 GetDataCheckMessage
        public virtual string GetDataCheckMessage()
        {
            return "";
        }
        #endregion

        #region 数组转实体
        /// <summary>
        /// Maps each row to a new T by column name. For every public property whose name does not
        /// start with iSun_, the same-named cell is read as text and converted by SetPropertyValue.
        /// A table with no rows returns null.
        /// </summary>
        public static IList<T> DatatableToObject<T>(DataTable dt)
            where T : BaseEntity
        {
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            // This instance only supplies the runtime type, which is typeof(T); each row gets a
            // fresh instance below.
            T t = Activator.CreateInstance<T>();

            Type type = t.GetType();

            PropertyInfo[] propertys = type.GetProperties();

            IList<T> list = new List<T>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Created through the type's assembly and full name, which needs a public
                // parameterless constructor.
                T t1 = Assembly.GetAssembly(type).CreateInstance(type.ToString()) as T;

                foreach (PropertyInfo p in propertys)
                {
                    if (p.Name.IndexOf("iSun_") == 0)
                    {
                        continue;
                    }

                    // Failures are swallowed per property: a property with no matching column, or
                    // text that will not convert, keeps its default. Example: a DBNull cell
                    // becomes "" through ToString. A string property takes "", while
                    // Convert.ChangeType("") throws for an int property, which stays 0.
                    try
                    {
                        t1.SetPropertyValue(p.Name, dt.Rows[i].ItemArray[dt.Columns[p.Name].Ordinal].ToString());
                    }
                    catch (Exception e)
                    {
                    }
                }
                list.Add(t1);
            }
            return list;
        }
        #endregion

        #region 设置实体对象属性

        /// <summary>
        /// Routes the write by the target's kind: a DataTableBaseEntity gets the value in its
        /// current DataRow by column name, and any other entity gets it through SetPropertyValue.
        /// The instance this is called on plays no part.
        /// </summary>
        public void SetFieldValue(BaseEntity obj, string name, object value)
        {
            if (obj as DataTableBaseEntity != null)
            {
                (obj as DataTableBaseEntity).SetValue(name, value);
            }
            else
            {
                obj.SetPropertyValue(name, value);
            }
        }

        /// <summary>
        /// 按属性类型转换值后设置属性
        /// </summary>
        /// <param name="name">属性名</param>
        /// <param name="value">值</param>
        public void SetPropertyValue(string name, object value)
        {
            // Throws when no public property has this name, because info is then null and is
            // dereferenced.
            PropertyInfo info = this.GetType().GetProperty(name);

            // A Nullable<T> property converts to T, so the string "42" given to an int? property
            // becomes 42.
            Type type = Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType;

            // Null and DBNull both reach SetValue as null.
            if (value == null || value is DBNull)
            {
                value = null;
            }
            else if (type == typeof(string))
            {
                value = value.ToString();
            }
            else if (type == typeof(Guid))
            {
                // Accepts either a Guid value or text that Guid.Parse understands; any other text
                // throws a FormatException to the caller.
                value = value is Guid ? value : Guid.Parse(value.ToString());
            }
            else
            {
                // All other types go through Convert.ChangeType, which parses strings with the
                // current culture, so decimal and date text must match it; failures throw.
                value = Convert.ChangeType(value, type);
            }
            info.SetValue(this, value, null);
        }
        #endregion

        #region 数组转实体
        /// <summary>
        /// Same row mapping as the generic overload, but the entity type is found at run time. Each
        /// assembly listed in t_sys_lib with type='e' is tried as libName.EntityName. The loop does
        /// not stop at a hit, so when several libraries define the entity the last one listed wins.
        /// error keeps only the last failure, to attach as the inner exception.
        /// </summary>
        public  IList<BaseEntity> DatatableToObject(DataTable dt ,string EntityName)
        {
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            //获取所有内核包
            IList<t_sys_lib> libItems = GetList<t_sys_lib>("t_sys_lib", "type='e'");
            Type type=null;
            Exception error = null;
         

            foreach (t_sys_lib libItem in libItems)
            {
                try
                {
                    // Loads the assembly by name and builds a throwaway instance just to learn its
                    // Type; a missing type or a failing constructor lands in the catch.
                    type = CreateInstance(libItem.name+ "." + EntityName,libItem.name).GetType();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }
            // Reached only when no library produced the type.
            if (type == null)
            {
                throw new TypeLoadException("找不到实体类型 " + EntityName, error);
            }


            PropertyInfo[] propertys = type.GetProperties();

            IList<BaseEntity> list = new List<BaseEntity>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                BaseEntity t1 = Assembly.GetAssembly(type).CreateInstance(type.ToString()) as BaseEntity;

                foreach (PropertyInfo p in propertys)
                {
                    // As in the generic overload, iSun_ properties are skipped and each failing
                    // property keeps its default.
                    if (p.Name.IndexOf("iSun_") == 0)
                    {
                        continue;
                    }

                    try
                    {
                        t1.SetPropertyValue(p.Name, dt.Rows[i].ItemArray[dt.Columns[p.Name].Ordinal].ToString());
                    }
                    catch (Exception e)
                    {
                    }
                }
                list.Add(t1);
            }
            return list;
        }
        #endregion
        #region 清除数据 ClearData
        public virtual void ClearData(BaseEntity AObject, bool SetToNull)
        {
            if (SetToNull)
            {
                AObject = null;
            }
        }
        #endregion


        #region 检查数据有效性 CheckData
        /// <summary>
        /// 检查数据有效性
        /// </summary>
        public virtual string CheckData()
        {
            return "";
        }
        #endregion

        #region
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// 比较实体数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public  bool Equals(BaseEntity obj)
        {
            // This overload compares values, not references. Both objects must share exactly the
            // same runtime type carrying a TableAttribute, and every public property must match by
            // its own Equals, with two nulls counting as equal. A null argument gives false
            // through object.Equals.
            if (obj == null)
                return base.Equals(obj);

            //验证类型
            if (this.GetType() != obj.GetType())
                return false;

            Type type = this.GetType();

            // Types without a TableAttribute always give false here.
            object[] classAttrs = type.GetCustomAttributes(typeof(TableAttribute), true);

            if (classAttrs.Length == 0)
                return false;

            //比较属性
            PropertyInfo[] pis = this.GetType().GetProperties();

            foreach (PropertyInfo pi in pis)
            {
                PropertyInfo pp = type.GetProperty(pi.Name);

                object value = pp.GetValue(this, null);

                object thatValue = pp.GetValue(obj, null);

                if ((value == null && thatValue != null) || (value != null && thatValue == null))
                    return false;


                if (value != null)
                {
                    // Reference-typed values use their own Equals, so a List<T> property matches
                    // only when both objects hold the same list instance.
                    if (!value.Equals(thatValue))
                        return false;
                }
            }

            return true;
        }

        #endregion

        #region 获得当前类的真实表名 GetTableName()
        /// <summary>
        /// 获得当前类的真实表名
        /// </summary>
        /// <returns></returns>
        public string GetTableName()
        {
            // A DataTableBaseEntity carries its table name in TableName. Other entities take it
            // from the first TableAttribute found, and get "" when there is none; later lookups
            // search for that "" as is.
            DataTableBaseEntity dataRow = this as DataTableBaseEntity;

            if (dataRow!=null)
            {
                return dataRow.TableName; 
            }
            else
            {
                Type type = this.GetType();

                foreach (Attribute attr in type.GetCustomAttributes(true))
                {
                    TableAttribute tableAttr = attr as TableAttribute;
                    if (null != tableAttr)
                    {
                        return tableAttr.TableName;
                    }
                }
                return "";
            }
           
        }
        #endregion

        #region 获得当前类的主键字段 GetKey()
        /// <summary>
        /// 获得当前类的主键字段
        /// </summary>
        /// <returns></returns>
        public string[] GetKey()
        {
            // Loads FL.Bussiness.BaseBussnies by assembly name, passes this entity to its
            // constructor and calls its GetKey method through reflection. A result that is not a
            // string[] comes back as null.
            object[] obj = new object[] { this };

            object bussiness =CreateInstance("FL.Bussiness.BaseBussnies", "FL.Bussiness", obj);

            Type type = bussiness.GetType();

            object key = type.InvokeMember("GetKey", System.Reflection.BindingFlags.InvokeMethod, null, bussiness, null);

            return key as string[];
        }
        #endregion

        #region 获得当前类的主键字段 GetTableKeyField()
        /// <summary>
        /// 获得当前类的主键字段
        /// </summary>
        /// <returns></returns>
        public virtual string GetTableKeyField()
        {

            // Key field name: for DataTableBaseEntity the business class's GetKeyField answers.
            // For attributed entities it is the Guid member of the first TableAttribute, and
            // otherwise "".
            Type type = this.GetType();

            DataTableBaseEntity dataRow = this as DataTableBaseEntity;

            if (dataRow != null)
            {
                //从业务类获取
                object[] obj = new object[] { this };

                object bussiness = CreateInstance("FL.Bussiness.BaseBussnies", "FL.Bussiness", obj);

                type = bussiness.GetType();

                object key = type.InvokeMember("GetKeyField", System.Reflection.BindingFlags.InvokeMethod, null, bussiness, null);

                return key as string;
            }
            else
            {
                foreach (Attribute attr in type.GetCustomAttributes(true))
                {
                    TableAttribute tableAttr = attr as TableAttribute;
                    if (null != tableAttr)
                    {
                        return tableAttr.Guid;
                    }
                }
                return "";
            }
        }
        #endregion

        #region 获得当前类的主键值 GetTableIdValue()
        /// <summary>
        /// 获得当前类的主键值
        /// </summary>
        /// <returns></returns>
        public virtual string GetTableIdValue()
        {
            // For row-backed entities the key column is resolved once and cached in TableKeyField.
            // The sources are tried in order: the t_set_entity key_field via SetConn, then the
            // business class, then the literal column name id. Each later step runs only when the
            // earlier ones left it empty.
            DataTableBaseEntity dataTable = this as DataTableBaseEntity;

            if (dataTable != null)
            {
                if (string.IsNullOrEmpty(  dataTable.TableKeyField))
                {
                    // Runs a t_set_entity query for this table and stores a non-empty key_field in
                    // TableKeyField.
                    SetConn();
                }
                if (string.IsNullOrEmpty(dataTable.TableKeyField))
                {
                    dataTable.TableKeyField = GetTableKeyField();
                }
                if (string.IsNullOrEmpty(dataTable.TableKeyField))
                {
                    dataTable.TableKeyField = "id";
                }

                if (dataTable.DRow[dataTable.TableKeyField] == null)
                {
                    return Guid.Empty.ToString();
                }
                else
                    return dataTable.DRow[dataTable.TableKeyField].ToString();
            }
            else
            {
                // Attributed entities read the property named by GetTableKeyField and return its
                // text; a null value becomes "" through Convert.ToString.
                Type type = this.GetType();

                string idFieldName = GetTableKeyField();

                PropertyInfo info = type.GetProperty(idFieldName);

                object idObj = info.GetValue(this, null);

                return  Convert.ToString(idObj);
            }


           
        }
        #endregion


        #region 实例化对象 CreateInstance
        /// <summary>
        /// Loads the assembly through Assembly.Load, so a load failure throws here before any type
        /// lookup, then delegates to the Assembly overload.
        /// </summary>
        public virtual object CreateInstance(string TypeName, string AssemblyName)
        {
            Assembly assembly = Assembly.Load(AssemblyName);

            return CreateInstance(TypeName, assembly);

        }

        public virtual object CreateInstance(string TypeName, string AssemblyName,object[] o)
        {
            Assembly assembly = Assembly.Load(AssemblyName);

            return CreateInstance(TypeName, assembly,o);

        }

        /// <summary>
        /// Tries the exact name first, then the name with the assembly's simple name prefixed. With
        /// assembly Shop.Entities, Order is tried as Order and then as Shop.Entities.Order. If both
        /// miss, type is null and Activator.CreateInstance throws, which the catch passes on.
        /// </summary>
        public virtual object CreateInstance(string TypeName, Assembly assembly)
        {
            try
            {
                Type type = assembly.GetType(TypeName);

                if (type == null)
                {
                    type = assembly.GetType(assembly.GetName().Name + "." + TypeName);
                }

                return Activator.CreateInstance(type);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads connection and key settings for tablename from the first t_set_entity row.
        /// key_field replaces TableKeyField only when non-empty, while key_data_type is always
        /// copied, even when empty. When no row exists nothing changes.
        /// </summary>
        public virtual void SetConn(string tablename)
        {
            string sql = string.Format("select conn_key,db_type,key_field,key_data_type from t_set_entity where table_name='{0}'", EscapeSql(tablename));

            DbSql dbSql = new DbSql();

            DataTable dt = dbSql.ExecuteQuery(sql);

            if (dt != null && dt.Rows.Count > 0)
            {
                string conn_key = dt.Rows[0].ItemArray[dt.Columns["conn_key"].Ordinal].ToString();

                string db_type = dt.Rows[0].ItemArray[dt.Columns["db_type"].Ordinal].ToString();

                // A conn_key longer than 30 characters is used as the connection value itself, and
                // a shorter one is looked up as an appSettings key. The first read of DataContext
                // here builds the context, which runs its own lookup before these assignments
                // overwrite its values.
                DataContext.DbConnention = conn_key.Length>30? conn_key:System.Configuration.ConfigurationManager.AppSettings[conn_key];

                DataContext.DbType = db_type;

                string key_field =  dt.Rows[0].ItemArray[dt.Columns["key_field"].Ordinal].ToString();
                if (key_field != "")
                {
                    TableKeyField = key_field;
                }
                string key_data_type = dt.Rows[0].ItemArray[dt.Columns["key_data_type"].Ordinal].ToString();
                TableKeyDataType = key_data_type;
            }
        }

        /// <summary>
        /// Uses GetTableName, so an entity without a table name looks up table_name=''.
        /// </summary>
        public virtual void SetConn()
        {
            string name = GetTableName();

            SetConn(name);
        }

        /// <summary>
        /// Empty until SetConn, GetTableIdValue, a BaseEntityDataContext for this entity, or a
        /// caller sets it.
        /// </summary>
        public virtual string TableKeyField { get; set; }

        public virtual string TableKeyDataType { get; set; }

   
        /// <summary>
        /// Same lookup as the two-argument Assembly overload, but the array is passed as
        /// constructor arguments, so a constructor matching their runtime types must exist. GetKey
        /// passes a one-element array holding the entity.
        /// </summary>
        public virtual object CreateInstance(string TypeName, Assembly assembly,object[] o)
        {
            try
            {
                Type type = assembly.GetType(TypeName);

                if (type == null)
                {
                    type = assembly.GetType(assembly.GetName().Name + "." + TypeName);
                }

                return Activator.CreateInstance(type,o);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion


        #region 获得当前类的标识列 GetTableIdentity()
        /// <summary>
        /// 获得当前类的标识列
        /// </summary>
        /// <returns></returns>
        public string GetTableIdentity()
        {
            // Returns the Identity member of the first TableAttribute, or "" for types without
            // one.
            Type type = this.GetType();
            
            foreach (Attribute attr in type.GetCustomAttributes(true))
            {
                TableAttribute tableAttr = attr as TableAttribute;
                if (null != tableAttr)
                {
                    return tableAttr.Identity;
                }
            }
            return "";
        }
        #endregion

        /// <summary>     
        /// 获得默认值of表字段     
        /// </summary>     
        /// <param name="tablename">表名</param>     
        /// <returns></returns>     
        public SortedDictionary<string, object> GetDefalutValueData(string tablename)
        {
            // Collects column defaults for tablename from v_table_info_sturc, keeping only columns
            // whose VDefault is non-empty. The result is keyed and sorted by column name and is
            // empty, not null, when no column qualifies. Add throws if the view returns the same
            // column twice.
            string sql = string.Format("select ColName as field_name,VDefault as default_value from v_table_info_sturc where TableName='{0}' and (VDefault is not null and len(VDefault)>0)",EscapeSql(tablename));

            DbSql dbSql = new DbSql();

            DataTable dt = dbSql.ExecuteQuery(sql);

            SortedDictionary<string, object> list = new SortedDictionary<string, object>();

            foreach (DataRow row in dt.Rows)
            {
                list.Add(row[0].ToString(), row[1]);
            }
            return list;
        }

        #region IComparable 接口方法实现

        /// <summary>
        /// Only three results are possible: -1 when obj is null, 0 when Equals(BaseEntity) holds,
        /// and 1 otherwise, including when obj is not a BaseEntity.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return -1;

            //如果自身和参数的值相等
            if (this.Equals(obj as BaseEntity))
                return 0;
            else
                return 1;
        }
        #endregion

    }
}
