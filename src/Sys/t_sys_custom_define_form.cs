/*
 * Represents a row of t_sys_custom_define_form as a serializable BaseEntity whose Column-marked
 * properties wrap private fields. It keeps a name and code, a template and master table name, a
 * detail_json string, separate web and mobile content strings, and integer status, version and
 * pacth values.
 */
using System;
using JALDERO.Lite;

namespace  JALDERO.DBModule.Sys
{
    [Serializable]
    [Table("t_sys_custom_define_form", "id")]
	public class t_sys_custom_define_form:BaseEntity
	{	
        private System.Guid _id;
		[JALDERO.Lite.Column]
		public System.Guid id
		{
            get { return _id; }
            set { _id = value; }
		}
        private string _name;
		[JALDERO.Lite.Column]
		public string name
		{
            get { return _name; }
            set { _name = value; }
		}
        private string _code;
		[JALDERO.Lite.Column]
		public string code
		{
            get { return _code; }
            set { _code = value; }
		}
        private string _template_name;
		[JALDERO.Lite.Column]
		public string template_name
		{
            get { return _template_name; }
            set { _template_name = value; }
		}
        /// <summary>
        /// master_table holds a table name as a string; the class does not check it against any
        /// table.
        /// </summary>
        private string _master_table;
		[JALDERO.Lite.Column]
		public string master_table
		{
            get { return _master_table; }
            set { _master_table = value; }
		}
        /// <summary>
        /// detail_json is held as raw text; nothing here parses or validates it as JSON.
        /// </summary>
        private string _detail_json;
		[JALDERO.Lite.Column]
		public string detail_json
		{
            get { return _detail_json; }
            set { _detail_json = value; }
		}
        /// <summary>
        /// Web and mobile content are stored independently, so setting one never changes the other.
        /// </summary>
        private string _web_form_content;
		[JALDERO.Lite.Column]
		public string web_form_content
		{
            get { return _web_form_content; }
            set { _web_form_content = value; }
		}
        private string _mob_form_content;
		[JALDERO.Lite.Column]
		public string mob_form_content
		{
            get { return _mob_form_content; }
            set { _mob_form_content = value; }
		}
        private int _status;
		[JALDERO.Lite.Column]
		public int status
		{
            get { return _status; }
            set { _status = value; }
		}
        /// <summary>
        /// version and pacth are plain ints with no increment logic here; any change to them has to
        /// be made by the caller.
        /// </summary>
        private int _version;
		[JALDERO.Lite.Column]
		public int version
		{
            get { return _version; }
            set { _version = value; }
		}
        private int _pacth;
		[JALDERO.Lite.Column]
		public int pacth
		{
            get { return _pacth; }
            set { _pacth = value; }
		}
        private System.Guid _add_user;
		[JALDERO.Lite.Column]
		public System.Guid add_user
		{
            get { return _add_user; }
            set { _add_user = value; }
		}
        private System.DateTime _add_time;
		[JALDERO.Lite.Column]
		public System.DateTime add_time
		{
            get { return _add_time; }
            set { _add_time = value; }
		}
	}
}
