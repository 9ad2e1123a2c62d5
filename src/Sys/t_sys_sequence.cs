/*
 * Represents a row of t_sys_sequence as a serializable BaseEntity whose Column-marked properties
 * each wrap one private field. It holds the ints start_num, step, max_num, cur_num and num_length,
 * the strings num_function, pre_position, post_postion and type, and a current_date. No method
 * here computes or advances a value; the class only carries what is read or written.
 */
using System;
using JALDERO.Lite;

namespace JALDERO.DBModule.Sys
{
    [Serializable]
    [Table("t_sys_sequence", "id")]
    public class t_sys_sequence : BaseEntity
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
        /// start_num, step, max_num and cur_num are plain ints with no relation among them enforced
        /// here, so callers keep cur_num within its bounds and choose step themselves.
        /// </summary>
        private int _start_num;
        [JALDERO.Lite.Column]
        public int start_num
        {
            get { return _start_num; }
            set { _start_num = value; }
        }
        private int _step;
        [JALDERO.Lite.Column]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }
        private int _max_num;
        [JALDERO.Lite.Column]
        public int max_num
        {
            get { return _max_num; }
            set { _max_num = value; }
        }
        private int _cur_num;
        [JALDERO.Lite.Column]
        public int cur_num
        {
            get { return _cur_num; }
            set { _cur_num = value; }
        }
        /// <summary>
        /// num_function is stored as text and is never run or parsed in this class.
        /// </summary>
        private string _num_function;
        [JALDERO.Lite.Column]
        public string num_function
        {
            get { return _num_function; }
            set { _num_function = value; }
        }
        private string _pre_position;
        [JALDERO.Lite.Column]
        public string pre_position
        {
            get { return _pre_position; }
            set { _pre_position = value; }
        }
        private string _post_postion;
        [JALDERO.Lite.Column]
        public string post_postion
        {
            get { return _post_postion; }
            set { _post_postion = value; }
        }
        /// <summary>
        /// num_length is an int with no lower or upper bound set here.
        /// </summary>
        private int _num_length;
        [JALDERO.Lite.Column]
        public int num_length
        {
            get { return _num_length; }
            set { _num_length = value; }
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
        /// <summary>
        /// type is a string in this class, unlike the int type in t_sys_function, so the two cannot
        /// be compared directly.
        /// </summary>
        private string _type;
        [JALDERO.Lite.Column]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// current_date is a non-nullable DateTime, so a row that never sets it keeps DateTime's
        /// default value rather than null.
        /// </summary>
        private System.DateTime _current_date;
        [JALDERO.Lite.Column]
        public System.DateTime current_date
        {
            get { return _current_date; }
            set { _current_date = value; }
        }
    }
}
