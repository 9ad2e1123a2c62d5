/*
 * Represents a t_sys_function row as a serializable BaseEntity, every property a Column-marked
 * wrapper around a private field. Besides name and code, it holds a parent_id, entity and page
 * names, condition, querystring, url and path strings, integer type, sort and is_mode values, and
 * an is_menu string. Nothing here derives one field from another.
 */
using System;
using JALDERO.Lite;

namespace  JALDERO.DBModule.Sys
{
    [Serializable]
    [Table("t_sys_function", "id")]
	public class t_sys_function:BaseEntity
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
        /// <summary>
        /// Unlike parent_id in t_base_dictionary, this one is a non-nullable Guid, so a row always
        /// carries some parent value and cannot store null.
        /// </summary>
        private System.Guid _parent_id;
		[JALDERO.Lite.Column]
		public System.Guid parent_id
		{
            get { return _parent_id; }
            set { _parent_id = value; }
		}
        private string _entity_name;
		[JALDERO.Lite.Column]
		public string entity_name
		{
            get { return _entity_name; }
            set { _entity_name = value; }
		}
        private string _page;
		[JALDERO.Lite.Column]
		public string page
		{
            get { return _page; }
            set { _page = value; }
		}
        private string _master_entity_name;
		[JALDERO.Lite.Column]
		public string master_entity_name
		{
            get { return _master_entity_name; }
            set { _master_entity_name = value; }
		}
        /// <summary>
        /// condition and querystring are stored as given; this class neither parses nor escapes
        /// them.
        /// </summary>
        private string _condition;
		[JALDERO.Lite.Column]
		public string condition
		{
            get { return _condition; }
            set { _condition = value; }
		}
        private string _querystring;
		[JALDERO.Lite.Column]
		public string querystring
		{
            get { return _querystring; }
            set { _querystring = value; }
		}
        private string _url;
		[JALDERO.Lite.Column]
		public string url
		{
            get { return _url; }
            set { _url = value; }
		}
        private string _path;
		[JALDERO.Lite.Column]
		public string path
		{
            get { return _path; }
            set { _path = value; }
		}
        private int _type;
		[JALDERO.Lite.Column]
		public int type
		{
            get { return _type; }
            set { _type = value; }
		}
        /// <summary>
        /// sort is an int that reads as 0 when never set.
        /// </summary>
        private int _sort;
		[JALDERO.Lite.Column]
		public int sort
		{
            get { return _sort; }
            set { _sort = value; }
		}
        /// <summary>
        /// is_menu is a string while is_mode is an int, so these two similarly named fields take
        /// different kinds of values.
        /// </summary>
        private string _is_menu;
		[JALDERO.Lite.Column]
		public string is_menu
		{
            get { return _is_menu; }
            set { _is_menu = value; }
		}
        private int _is_mode;
		[JALDERO.Lite.Column]
		public int is_mode
		{
            get { return _is_mode; }
            set { _is_mode = value; }
		}
        /// <summary>
        /// add_user and add_time are set by callers; the class gives them no value of its own.
        /// </summary>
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
