/*
 * Maps rows of t_base_dictionary as a serializable BaseEntity; each Column-marked property wraps
 * one private field and does nothing else on get or set, so any value, including null for the
 * strings, is accepted.
 */
using System;
using JALDERO.Lite;

namespace  JALDERO.DBModule.Sys
{
    [Serializable]
    [Table("t_base_dictionary", "id")]
	public class t_base_dictionary:BaseEntity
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
        /// <summary>
        /// Nullable, so an entry may be stored without a parent_id; the class does not check the
        /// value against any other row.
        /// </summary>
        private System.Nullable<System.Guid> _parent_id;
		[JALDERO.Lite.Column]
		public System.Nullable<System.Guid> parent_id
		{
            get { return _parent_id; }
            set { _parent_id = value; }
		}
        /// <summary>
        /// data_type is free text, and no set of allowed values is enforced here.
        /// </summary>
        private string _data_type;
		[JALDERO.Lite.Column]
		public string data_type
		{
            get { return _data_type; }
            set { _data_type = value; }
		}
        private string _description;
		[JALDERO.Lite.Column]
		public string description
		{
            get { return _description; }
            set { _description = value; }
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
