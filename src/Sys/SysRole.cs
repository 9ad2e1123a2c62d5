/*
 * Describes one row of the t_sys_role table as a serializable BaseEntity whose Column-marked
 * properties each wrap one private field, with no logic in get or set.
 */
using System;
using JALDERO.Lite;

namespace JALDERO.DBModule.Sys
{
    /// <summary>
    /// Maps t_sys_role.
    /// </summary>
    [Serializable]
    [Table("t_sys_role", "id")]
    public class SysRole : BaseEntity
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
        /// Nullable, so a role can be stored with no group; the other Guid and DateTime columns
        /// here are value types and never hold null.
        /// </summary>
        private System.Nullable<System.Guid> _group_id;
        [JALDERO.Lite.Column]
        public System.Nullable<System.Guid> group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }
        private string _description;
        [JALDERO.Lite.Column]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// add_user and add_time are not filled in by this class, so callers set them or they keep
        /// the type's default value.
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
