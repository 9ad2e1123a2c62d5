/*
 * Holds one row of t_set_datagrid as a serializable BaseEntity, each field kept in a pass-through
 * property. Beyond the name, header and caption, it carries width and sort numbers, editor, data
 * source and formatter strings, an entity string and a run of is_ flags. Every property except
 * is_created carries the Column attribute.
 */
using System;
using JALDERO.Lite;

namespace JALDERO.DBModule.Sys
{
	[Serializable]
    [Table("t_set_datagrid", "id")]
	public class t_set_datagrid: BaseEntity
	{	
		private System.Guid _id;
		[JALDERO.Lite.Column]
		public System.Guid id
		{
			get {return _id;}
			set {_id = value;}
		}
		private string _name;
		[JALDERO.Lite.Column]
		public string name
		{
			get {return _name;}
			set {_name = value;}
		}
		private string _header;
		[JALDERO.Lite.Column]
		public string header
		{
			get {return _header;}
			set {_header = value;}
		}
		private string _caption;
		[JALDERO.Lite.Column]
		public string caption
		{
			get {return _caption;}
			set {_caption = value;}
		}
		private string _data_type;
		[JALDERO.Lite.Column]
		public string data_type
		{
			get {return _data_type;}
			set {_data_type = value;}
		}
		private string _column_type;
		[JALDERO.Lite.Column]
		public string column_type
		{
			get {return _column_type;}
			set {_column_type = value;}
		}
		private string _editor;
		[JALDERO.Lite.Column]
		public string editor
		{
			get {return _editor;}
			set {_editor = value;}
		}
		/// <summary>
		/// data_source and data_source_type are separate strings, and the class does not check that
		/// they agree with each other.
		/// </summary>
		private string _data_source;
		[JALDERO.Lite.Column]
		public string data_source
		{
			get {return _data_source;}
			set {_data_source = value;}
		}
		private string _data_source_type;
		[JALDERO.Lite.Column]
		public string data_source_type
		{
			get {return _data_source_type;}
			set {_data_source_type = value;}
		}
		private string _data_formatter;
		[JALDERO.Lite.Column]
		public string data_formatter
		{
			get {return _data_formatter;}
			set {_data_formatter = value;}
		}
		/// <summary>
		/// sort and width are non-nullable ints, so an unset value reads as 0 rather than null.
		/// </summary>
		private int _sort;
		[JALDERO.Lite.Column]
		public int sort
		{
			get {return _sort;}
			set {_sort = value;}
		}
		private int _width;
		[JALDERO.Lite.Column]
		public int width
		{
			get {return _width;}
			set {_width = value;}
		}
		/// <summary>
		/// The is_ flags from here down are strings, not bools, so any text can be stored; this
		/// class does not restrict them to particular values.
		/// </summary>
		private string _is_key;
		[JALDERO.Lite.Column]
		public string is_key
		{
			get {return _is_key;}
			set {_is_key = value;}
		}
		private string _is_visiable;
		[JALDERO.Lite.Column]
		public string is_visiable
		{
			get {return _is_visiable;}
			set {_is_visiable = value;}
		}
		private string _is_fixed;
		[JALDERO.Lite.Column]
		public string is_fixed
		{
			get {return _is_fixed;}
			set {_is_fixed = value;}
		}
		private string _is_resize;
		[JALDERO.Lite.Column]
		public string is_resize
		{
			get {return _is_resize;}
			set {_is_resize = value;}
		}
		private string _is_query;
		[JALDERO.Lite.Column]
		public string is_query
		{
			get {return _is_query;}
			set {_is_query = value;}
		}
		private string _is_define_query;
		[JALDERO.Lite.Column]
		public string is_define_query
		{
			get {return _is_define_query;}
			set {_is_define_query = value;}
		}
		private string _is_key_query;
		[JALDERO.Lite.Column]
		public string is_key_query
		{
			get {return _is_key_query;}
			set {_is_key_query = value;}
		}
		private string _is_between;
		[JALDERO.Lite.Column]
		public string is_between
		{
			get {return _is_between;}
			set {_is_between = value;}
		}
		private string _is_allow_edit;
		[JALDERO.Lite.Column]
		public string is_allow_edit
		{
			get {return _is_allow_edit;}
			set {_is_allow_edit = value;}
		}
		private string _is_output;
		[JALDERO.Lite.Column]
		public string is_output
		{
			get {return _is_output;}
			set {_is_output = value;}
		}
		/// <summary>
		/// Plain string with no link to any type or table enforced in this class.
		/// </summary>
		private string _entity;
		[JALDERO.Lite.Column]
		public string entity
		{
			get {return _entity;}
			set {_entity = value;}
		}
		/// <summary>
		/// add_user and add_time are value types that callers set; the class assigns them nothing
		/// on creation.
		/// </summary>
		private System.Guid _add_user;
		[JALDERO.Lite.Column]
		public System.Guid add_user
		{
			get {return _add_user;}
			set {_add_user = value;}
		}
		private System.DateTime _add_time;
		[JALDERO.Lite.Column]
		public System.DateTime add_time
		{
			get {return _add_time;}
			set {_add_time = value;}
		}
        /// <summary>
        /// is_created is the only field in this class not paired with a Column attribute, and
        /// unlike the is_ strings it is a real bool, false until set.
        /// </summary>
        private bool _is_created;

        public bool is_created
        {
            get { return _is_created; }
            set { _is_created = value; }
        }
    }
}
