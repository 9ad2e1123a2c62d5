/*
 * Holds one record of the t_set_entity table as a serializable entity deriving from BaseEntity: a
 * name and table name, list and edit pages with the edit page's size, scripts, field names,
 * database and connection settings, and who added the record and when. Each property carries the
 * Column attribute, and the Table attribute gives the table name together with "id".
 */
namespace JALDERO.DBModule.Sys
{
    /// <summary>
    /// t_set_entity.
    /// </summary>
    [Table("t_set_entity", "id")]
    [System.Serializable]
    public class t_set_entity : BaseEntity
    {
        /// <summary>
        /// Has the same name as the second argument of the Table attribute on the class.
        /// </summary>
        [JALDERO.Lite.Column]
        public System.Guid id { get; set; }
        [JALDERO.Lite.Column]
        public string name { get; set; }
        [JALDERO.Lite.Column]
        public string table_name { get; set; }
        [JALDERO.Lite.Column]
        public string list_page { get; set; }
        [JALDERO.Lite.Column]
        public string edit_page { get; set; }
        /// <summary>
        /// Width and height are int, so a value that was never set reads 0, not null.
        /// </summary>
        [JALDERO.Lite.Column]
        public int edit_page_width { get; set; }
        [JALDERO.Lite.Column]
        public int edit_page_height { get; set; }
        [JALDERO.Lite.Column]
        public string parameter { get; set; }
        [JALDERO.Lite.Column]
        public string edit_self_script { get; set; }
        [JALDERO.Lite.Column]
        public string list_self_script { get; set; }
        [JALDERO.Lite.Column]
        public string role_script { get; set; }
        [JALDERO.Lite.Column]
        public string key_field { get; set; }
        [JALDERO.Lite.Column]
        public string bussiness_config { get; set; }
        [JALDERO.Lite.Column]
        public string dept_field { get; set; }
        [JALDERO.Lite.Column]
        public string user_field { get; set; }
        [JALDERO.Lite.Column]
        public string query_html { get; set; }
        [JALDERO.Lite.Column]
        public string group_code { get; set; }
        [JALDERO.Lite.Column]
        public string db_name { get; set; }
        [JALDERO.Lite.Column]
        public string conn_key { get; set; }
        [JALDERO.Lite.Column]
        public string db_type { get; set; }
        [JALDERO.Lite.Column]
        public System.Guid add_user { get; set; }
        [JALDERO.Lite.Column]
        public System.DateTime add_time { get; set; }
    }
}
