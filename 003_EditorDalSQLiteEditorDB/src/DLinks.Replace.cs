/*
 * Builds, without running it, a database command whose text is assembled entirely from numbered
 * entries of a shared string table plus the links table name. GetReplaceCommand concatenates these
 * entries in a fixed order and binds the command to the caller's connection. The caller opens the
 * connection, executes the command and disposes it.
 */
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    using Strings = global::StringTable.StringTable;
    public partial class DLinks : DBasic,ILinks
    {
        #region Command
        /// <summary>
        /// 得到一条命令，替换一行数据
        /// </summary>
        /// <returns>返回命令</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // Entries are appended in array order, so reordering, adding or removing an id changes
            // the generated text.
            int[] firstListIds =
            {
                2612, 9348, 3458, 9368, 3474, 9390, 9424, 9452, 9480, 5846,
                9506, 9522, 9536, 9556, 9572,
                38788, 38802, 38822, 38836, 38856, 38868, 38886, 38900, 38920, 38934,
                38954, 38966, 38984, 38998, 39018, 39032, 39052, 39064, 39082, 39096,
                39116, 39130, 39150, 39162, 39180, 39194, 39214, 39228, 39248, 39260,
                39278, 39292, 39312, 39326, 39346, 39358, 39376, 39390, 39410, 39424,
                39444, 39456, 39474, 39488, 39508, 39522, 39542, 39554, 39572, 39586,
                39606, 39620, 39640, 39652, 39670, 39686, 39708, 39724, 39746, 39760,
                11892
            };
            // Holds 76 entries laid out in the same shape as the first list, which also has 76.
            int[] secondListIds =
            {
                2744, 11906, 3860, 11928, 3878, 11952, 11988, 12018, 12048, 6054,
                12076, 12094, 12110, 12132, 12150,
                39780, 39796, 39818, 39834, 39856, 39870, 39890, 39906, 39928, 39944,
                39966, 39980, 40000, 40016, 40038, 40054, 40076, 40090, 40110, 40126,
                40148, 40164, 40186, 40200, 40220, 40236, 40258, 40274, 40296, 40310,
                40330, 40346, 40368, 40384, 40406, 40420, 40440, 40456, 40478, 40494,
                40516, 40530, 40550, 40566, 40588, 40604, 40626, 40640, 40660, 40676,
                40698, 40714, 40736, 40750, 40770, 40788, 40812, 40830, 40854, 40870,
                14724
            };
            // Text is appended piece by piece, and nothing is trimmed afterwards.
            StringBuilder strBuilder = new StringBuilder();
            // The table name comes from JW_Links, so the text follows that constant rather than a
            // string-table entry.
            strBuilder.Append(Strings.GetString(2404) + JW_Links.TableName + Strings.GetString(474));
            strBuilder.Append(Strings.GetString(5738));
            strBuilder.Append(Strings.GetString(390));
            // Entry 390 follows every id, including the last one, so the entries at 58 come right
            // after a trailing 390.
            foreach (int id in firstListIds)
            {
                strBuilder.Append(Strings.GetString(id));
                strBuilder.Append(Strings.GetString(390));
            }
            // The middle section between the two lists is fixed entries; it also ends with 390
            // before the second list starts.
            strBuilder.Append(Strings.GetString(2288));
            strBuilder.Append(Strings.GetString(2320));
            strBuilder.Append(Strings.GetString(5936));
            strBuilder.Append(Strings.GetString(390));
            // Appended the same way as the first list, with 390 after every id.
            foreach (int id in secondListIds)
            {
                strBuilder.Append(Strings.GetString(id));
                strBuilder.Append(Strings.GetString(390));
            }
            // Closing entries finish the text; no parameters are added to the command here.
            strBuilder.Append(Strings.GetString(2364));
            strBuilder.Append(Strings.GetString(2398));
            strBuilder.Append(Strings.GetString(2182));
            // The connection is attached but not opened, and no transaction is set on the command.
            DbCommand dbCommand = new SQLiteCommand();
            dbCommand.Connection = aConn;
            dbCommand.CommandText = strBuilder.ToString();
            return dbCommand;
        }
        #endregion
    }
}
