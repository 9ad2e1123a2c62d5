using System;
using System.Collections.Generic;
using System.Data.Common;
using JALDERO.DBModule;
using JALDERO.DBModule.Sys;

// A back end's use of the library: the SQL Server stand-in under "SqlServer", the libraries of t_sys_lib
// as entities, and the first of them opened by its id as a form on t_sys_lib.
DbProviderFactories.RegisterFactory("SqlServer", SqlServerStandIn.SqlServerFactory.Instance);

IList<t_sys_lib> libs = BaseEntity.GetList<t_sys_lib>("t_sys_lib", "1=1");
foreach (t_sys_lib lib in libs)
{
    Console.WriteLine("t_sys_lib " + lib.id + ": " + lib.name + " (type " + lib.type + ")");
}

DataTableBaseEntity form = new DataTableBaseEntity { TableName = "t_sys_lib", TableKeyField = "id" };
form.CreateDT(libs[0].id.ToString());
foreach (KeyValuePair<string, object> field in form.GetFieldValueList())
{
    Console.WriteLine("  " + field.Key + " = " + field.Value);
}
