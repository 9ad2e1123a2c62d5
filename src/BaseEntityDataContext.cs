/*
 * Holds the connection value and database type that DataTableBaseEntity passes to DbSql. They come
 * from appSettings defaults, from caller-named appSettings keys, or from the t_set_entity row of
 * an attached entity's table. When built for an entity, the context also writes that row's key
 * field and key data type back onto the entity. DbType never ends up null, because its setter and
 * each constructor fall back to SqlServer.
 */
namespace JALDERO.DBModule
{
    using System;
    using System.Linq;
    using System.Configuration;
    using FL.DAL;
    public class BaseEntityDataContext
    {
        private String dbConnention;

        private String dbType;
        
        public BaseEntityDataContext()
        {
            dbConnention = ConfigurationManager.AppSettings["defualtConnString"];

            dbType = ConfigurationManager.AppSettings["defualtDbType"];

            if (string.IsNullOrEmpty(dbType))
            {
                dbType = "SqlServer";
            }
        }

        /// <summary>
        /// Both arguments are appSettings key names, not values. A missing connection key leaves
        /// the field null, since it is assigned directly rather than through DbConnention.
        /// </summary>
        public BaseEntityDataContext(String dbConnKey, String dbTypeKey)
        {
            this.dbConnention = ConfigurationManager.AppSettings[dbConnKey];

            this.dbType = ConfigurationManager.AppSettings[dbTypeKey];

            if (string.IsNullOrEmpty(dbType))
            {
                dbType = "SqlServer";
            }
        }
        /// <summary>
        /// Entity is assigned first because SetConn reads its table name and writes key settings
        /// back onto it. The check afterwards turns an empty db_type from t_set_entity into
        /// SqlServer.
        /// </summary>
        public BaseEntityDataContext(BaseEntity entity)
        {
            this.Entity = entity;
            this.SetConn();
            if (string.IsNullOrEmpty(dbType))
            {
                dbType = "SqlServer";
            }

        }

        /// <summary>
        /// Unlike BaseEntity.SetConn, this also creates dbSql for the found connection. It falls
        /// back to the appSettings defaults when the table has no t_set_entity row, and in that
        /// case dbSql keeps its previous value.
        /// </summary>
        public virtual void SetConn(string tablename)
        {
            string sql = string.Format("select conn_key,db_type,key_field,key_data_type from t_set_entity where table_name='{0}'", BaseEntity.EscapeSql(tablename));

            DbSql dbSql = new DbSql();

            System.Data.DataTable dt = dbSql.ExecuteQuery(sql);

            if (dt != null && dt.Rows.Count > 0)
            {
                string conn_key = dt.Rows[0].ItemArray[dt.Columns["conn_key"].Ordinal].ToString();
               
                string db_type = dt.Rows[0].ItemArray[dt.Columns["db_type"].Ordinal].ToString();
                
                // Same 30-character rule as BaseEntity.SetConn: longer values are used directly,
                // and shorter ones are appSettings keys.
                this.DbConnention = conn_key.Length>30? conn_key:ConfigurationManager.AppSettings[conn_key];
                
                this.DbType = db_type;
                this.dbSql = new DbSql(this.DbConnention,this.DbType);
                string key_field = dt.Rows[0].ItemArray[dt.Columns["key_field"].Ordinal].ToString();
                if (key_field != "")
                {
                    Entity.TableKeyField = key_field;
                }
                Entity.TableKeyDataType = dt.Rows[0].ItemArray[dt.Columns["key_data_type"].Ordinal].ToString();
            }
            else
            {
                this.DbConnention = ConfigurationManager.AppSettings["defualtConnString"];
                this.DbType = ConfigurationManager.AppSettings["defualtDbType"];

                // The DbType setter already maps a missing setting to SqlServer; this check also
                // catches an empty string.
                if (string.IsNullOrEmpty(dbType))
                {
                    dbType = "SqlServer";
                }
            }
        }

        public virtual void SetConn()
        {
            if (Entity == null)
            {
                this.DbConnention = ConfigurationManager.AppSettings["defualtConnString"];

                this.DbType = ConfigurationManager.AppSettings["defualtDbType"];

                if (string.IsNullOrEmpty(dbType))
                {
                    dbType = "SqlServer";
                }
            }
            else
            {

                string name = Entity.GetTableName();

                SetConn(name);
            }
        }

        /// <summary>
        /// Assigning null restores the defualtConnString appSettings value instead of storing null.
        /// </summary>
        public String DbConnention
        {
            get
            {
                return dbConnention;
            }
            set
            {
                if (value == null)
                {
                    this.dbConnention = ConfigurationManager.AppSettings["defualtConnString"];
                }
                else
                {
                    dbConnention = value;
                }

            }
        }
        public BaseEntity Entity { get; set; }

        public DbSql dbSql { get; set; }
        public String DbType
        {
            get
            {
                return dbType;
            }
            set
            {
                if (value == null)
                {
                    this.dbType = "SqlServer";
                }
                else
                {
                    dbType = value;
                }
            }
        }
    }
}
