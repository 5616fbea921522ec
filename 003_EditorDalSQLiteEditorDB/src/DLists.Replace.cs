/*
 * Builds the text of a SQLite command for the lists table from strings looked up in StringTable by
 * index, and returns it unexecuted on the caller's connection. The column-name list and the
 * parameter list are built the same way: each is joined by one shared separator and framed by
 * fixed fragments. No parameters or values are attached here, so the caller must add them before
 * executing.
 */
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Pro.Common;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.DalSQLite;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DLists : DBasic, ILists
    {
        // 获取Repalce語句
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetReplaceCommand(System.Data.Common.DbConnection aConn)
        {            
            StringBuilder lSql;
            DbCommand lCmd;
            int[] lColumns;
            int[] lParams;

            // Each entry is a StringTable index for one column name. Both arrays hold 78 entries,
            // and lColumns[i] lines up with lParams[i] by position, so any column that is added,
            // removed or moved must change at the same place in both arrays.
            lColumns = new int[] {
                5738, 2612, 9348, 3458, 9368, 3474, 9390, 9424, 9452, 9480,
                5846, 9506, 9522, 9536, 9556, 9572, 9594, 9610,
                44228, 44256, 38822, 38836, 38856, 38868, 44290, 44316,
                10360, 10376, 44348, 44376, 38920, 38934, 38954, 38966, 44410, 44436,
                11126, 11142, 44468, 44496, 39018, 39032, 39052, 39064, 44530, 44556,
                44588, 44604, 44626, 44654, 39116, 39130, 39150, 39162, 44688, 44714,
                44746, 44762, 44784, 44812, 39214, 39228, 39248, 39260, 44846, 44872,
                44904, 44920, 44942, 44970, 39312, 39326, 39346, 39358, 45004, 45030,
                11892, 2288 };

            // Parameter-name indexes, in the same order as lColumns; a mismatch in length or order
            // would pair names wrongly in the finished statement.
            lParams = new int[] {
                5936, 2744, 11906, 3860, 11928, 3878, 11952, 11988, 12018, 12048,
                6054, 12076, 12094, 12110, 12132, 12150, 12174, 12192,
                45062, 45092, 39818, 39834, 39856, 39870, 45128, 45156,
                13024, 13042, 45190, 45220, 39928, 39944, 39966, 39980, 45256, 45284,
                13874, 13892, 45318, 45348, 40038, 40054, 40076, 40090, 45384, 45412,
                45446, 45464, 45488, 45518, 40148, 40164, 40186, 40200, 45554, 45582,
                45616, 45634, 45658, 45688, 40258, 40274, 40296, 40310, 45724, 45752,
                45786, 45804, 45828, 45858, 40368, 40384, 40406, 40420, 45894, 45922,
                14724, 2364 };

            lSql = new StringBuilder();
            // The table name from JW_Lists.TableName sits between two fixed fragments ahead of the
            // column list.
            lSql.Append(StringTable.StringTable.eFxsRujn9v(2404) + JW_Lists.TableName + StringTable.StringTable.eFxsRujn9v(474));
            for (int i = 0; i < lColumns.Length; i++)
            {
                // The separator goes before every item but the first, so three items give a, sep,
                // b, sep, c with no trailing separator.
                if (i > 0)
                    lSql.Append(StringTable.StringTable.eFxsRujn9v(390));
                lSql.Append(StringTable.StringTable.eFxsRujn9v(lColumns[i]));
            }
            // A fixed fragment closes the column list and opens the parameter list.
            lSql.Append(StringTable.StringTable.eFxsRujn9v(2320));
            for (int i = 0; i < lParams.Length; i++)
            {
                if (i > 0)
                    lSql.Append(StringTable.StringTable.eFxsRujn9v(390));
                lSql.Append(StringTable.StringTable.eFxsRujn9v(lParams[i]));
            }
            // Two more fixed fragments end the statement.
            lSql.Append(StringTable.StringTable.eFxsRujn9v(2398));
            lSql.Append(StringTable.StringTable.eFxsRujn9v(2182));
             
               
            // The command is returned with only its connection and text set; the caller owns it.
            lCmd = new SQLiteCommand();

            lCmd.Connection = aConn;
 
            lCmd.CommandText = lSql.ToString(); 
             
            return lCmd; 
        }
    }
}
