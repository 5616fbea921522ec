using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DAndroid : Basic.DBasic, IAndroid
    {
        private readonly string jitbKZomjH;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DAndroid()
        {
            jitbKZomjH = JW_Android.TableName;
        }
    }
}
