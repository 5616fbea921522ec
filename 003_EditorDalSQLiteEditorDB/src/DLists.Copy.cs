/*
 * Builds an unexecuted SQLite command for the Lists table. The SQL text is put together from
 * string-table fragments looked up by integer key. It joins two parallel column lists, the table
 * name and aSUUID into one statement, then binds twelve parameters whose names come from the same
 * table. The caller gets the command bound to its connection, and nothing here runs it.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Text;

using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
   public partial class DLists : DBasic, ILists
    {
        /// <summary>
        /// Key of the fragment placed after every column key but never after the closing key.
        /// </summary>
        private const int SeparatorKey = 390;

        /// <summary>
        /// 77 keys, the same count as SelectColumnKeys, so both column lists come out with 78
        /// fragments.
        /// </summary>
        private static readonly int[] InsertColumnKeys =
        {
            5738, 2612, 9348, 3458, 9368, 3474, 9390, 9424, 9452, 9480,
            5846, 9506, 9522, 9536, 9556, 9572, 9594, 9610, 44228, 44256,
            38822, 38836, 38856, 38868, 44290, 44316, 10360, 10376, 44348, 44376,
            38920, 38934, 38954, 38966, 44410, 44436, 11126, 11142, 44468, 44496,
            39018, 39032, 39052, 39064, 44530, 44556, 44588, 44604, 44626, 44654,
            39116, 39130, 39150, 39162, 44688, 44714, 44746, 44762, 44784, 44812,
            39214, 39228, 39248, 39260, 44846, 44872, 44904, 44920, 44942, 44970,
            39312, 39326, 39346, 39358, 45004, 45030, 11892
        };

        /// <summary>
        /// From the thirteenth entry on, keys repeat in pairs, so one fragment fills two
        /// neighbouring positions where InsertColumnKeys has two different keys.
        /// </summary>
        private static readonly int[] SelectColumnKeys =
        {
            5936, 2744, 11906, 3860, 11928, 3878, 11952, 11988, 12018, 9480,
            6054, 12076, 9522, 9522, 9556, 9556, 9594, 9594, 44228, 44228,
            38822, 38822, 38856, 38856, 44290, 44290, 10360, 10360, 44348, 44348,
            38920, 38920, 38954, 38954, 44410, 44410, 11126, 11126, 44468, 44468,
            39018, 39018, 39052, 39052, 44530, 44530, 44588, 44588, 44626, 44626,
            39116, 39116, 39150, 39150, 44688, 44688, 44746, 44746, 44784, 44784,
            39214, 39214, 39248, 39248, 44846, 44846, 44904, 44904, 44942, 44942,
            39312, 39312, 39346, 39346, 45004, 45004, 11892
        };

        /// <summary>
        /// Every SQL fragment and parameter name in this file goes through this single lookup.
        /// </summary>
        private static string Text(int aKey)
        {
            return StringTable.StringTable.eFxsRujn9v(aKey);
        }

        /// <summary>
        /// Emits each key followed by the separator, then the closing key with none. For example,
        /// keys {a, b} and last key c give a, separator, b, separator, c.
        /// </summary>
        private static void AppendColumns(StringBuilder aBuilder, int[] aKeys, int aLastKey)
        {
            foreach (int key in aKeys)
            {
                aBuilder.Append(Text(key));
                aBuilder.Append(Text(SeparatorKey));
            }
            aBuilder.Append(Text(aLastKey));
        }

        #region get
        /// <summary>
        /// Keeps the JIT from inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn,
                                        long aSUUID,
                                        long aPlanUUID,
                                        long aPlanID,
                                        long aGroupUUID,
                                        long aGroupID,
                                        long aUUID)
        {
            StringBuilder select = new StringBuilder();
            List<SQLiteParameter> lst = new List<SQLiteParameter>();
            select.Append(Text(2260) + JW_Lists.TableName + Text(474));
            AppendColumns(select, InsertColumnKeys, 2288);

            select.Append(Text(2956));
            AppendColumns(select, SelectColumnKeys, 2364);
            // aSUUID goes into the text as decimal digits rather than as a parameter.
            select.Append(Text(2978) + JW_Lists.TableName + Text(2998) + JW_Lists.TableName + Text(6154) + aSUUID.ToString());
            select.Append(Text(2182));

            // Parameter names reuse keys from InsertColumnKeys plus the closing key 2288, so each
            // value is looked up under the same fragment as a column entry. Key 9480 is in the
            // list but gets no parameter.
            lst.Add(new SQLiteParameter() { ParameterName = Text(5738), Value = aUUID });
            lst.Add(new SQLiteParameter() { ParameterName = Text(2612), Value = 0L });
            lst.Add(new SQLiteParameter() { ParameterName = Text(9348), Value = aPlanUUID });
            lst.Add(new SQLiteParameter() { ParameterName = Text(3458), Value = aPlanID });
            lst.Add(new SQLiteParameter() { ParameterName = Text(9368), Value = aGroupUUID });
            lst.Add(new SQLiteParameter() { ParameterName = Text(3474), Value = aGroupID });
            lst.Add(new SQLiteParameter() { ParameterName = Text(9390), Value = 0});
            lst.Add(new SQLiteParameter() { ParameterName = Text(9424), Value = 0 });
            lst.Add(new SQLiteParameter() { ParameterName = Text(9452), Value = Editor.Domain.CommEnum.EOnlineStatus.Offline });
            lst.Add(new SQLiteParameter() { ParameterName = Text(5846), Value = 1 });
            lst.Add(new SQLiteParameter() { ParameterName = Text(9506), Value = 1 });
            // Takes the current time when the command is built, not when it runs.
            lst.Add(new SQLiteParameter() { ParameterName = Text(2288), Value = MyTools.CurrentDateTime() });


            // The connection is only assigned, not opened. The caller owns and disposes the
            // command.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = select.ToString();
            cmd.Parameters.AddRange(lst.ToArray());
            return cmd;


        }

        #endregion
    }
}
