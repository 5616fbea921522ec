/*
 * Sets up this data-access class by copying the table name from JW_Android into a read-only field,
 * fixed once at construction.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DAndroid : Basic.DBasic, IAndroid
    {
        private readonly string tableName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DAndroid()
        {
            tableName = JW_Android.TableName;
        }
    }
}
