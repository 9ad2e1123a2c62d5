/*
 * Represents a row of t_sys_user as a serializable BaseEntity whose Column-marked properties each
 * pass straight through to a private field. It holds a username, a password string, an optional
 * employee link, an optional date window and an integer status, plus who added the row and when.
 */
using System;

using JALDERO.Lite;

namespace JALDERO.DBModule.Sys
{
    [Serializable]
    [Table("t_sys_user", "id")]
    public class SysUser : BaseEntity
    {
        private System.Guid _id;
        [JALDERO.Lite.Column]
        public System.Guid id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _username;
        [JALDERO.Lite.Column]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// Nullable, so a user can be stored without an employee_id.
        /// </summary>
        private System.Nullable<System.Guid> _employee_id;
        [JALDERO.Lite.Column]
        public System.Nullable<System.Guid> employee_id
        {
            get { return _employee_id; }
            set { _employee_id = value; }
        }
        /// <summary>
        /// Stores the string exactly as set; nothing in this class hashes, checks or changes it.
        /// </summary>
        private string _password;
        [JALDERO.Lite.Column]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary>
        /// Both ends of the date window are nullable, and nothing here requires effect_date to fall
        /// before expire_date.
        /// </summary>
        private System.Nullable<System.DateTime> _effect_date;
        [JALDERO.Lite.Column]
        public System.Nullable<System.DateTime> effect_date
        {
            get { return _effect_date; }
            set { _effect_date = value; }
        }
        private System.Nullable<System.DateTime> _expire_date;
        [JALDERO.Lite.Column]
        public System.Nullable<System.DateTime> expire_date
        {
            get { return _expire_date; }
            set { _expire_date = value; }
        }
        /// <summary>
        /// A plain int that defaults to 0; the meaning of its values is not defined in this class.
        /// </summary>
        private int _status;
        [JALDERO.Lite.Column]
        public int status
        {
            get { return _status; }
            set { _status = value; }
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
