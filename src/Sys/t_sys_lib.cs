/*
 * Holds one record of the t_sys_lib table as a serializable BaseEntity: a name, an assembly name,
 * a type string, and who added it and when, each marked with the Column attribute.
 */
namespace JALDERO.DBModule.Sys
{
    /// <summary>
    /// t_sys_lib.
    /// </summary>
    [Table("t_sys_lib", "id")]
    [System.Serializable]
    public class t_sys_lib : BaseEntity
    {
        [JALDERO.Lite.Column]
        public System.Guid id { get; set; }
        [JALDERO.Lite.Column]
        public string name { get; set; }
        [JALDERO.Lite.Column]
        public string assembly_name { get; set; }
        [JALDERO.Lite.Column]
        public string type { get; set; }
        [JALDERO.Lite.Column]
        public System.Guid add_user { get; set; }
        [JALDERO.Lite.Column]
        public System.DateTime add_time { get; set; }
    }
}
