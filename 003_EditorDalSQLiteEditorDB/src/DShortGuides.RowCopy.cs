/*
 * Assembles, but does not run, a SQLite command against the JW_ShortGuides table, whose text is
 * built entirely from StringTable entries looked up by integer key. GetCopyCommand writes a first
 * column list from InsertColumnKeys and then a second list from SelectColumnKeys, naming the table
 * again in the later part, with aSUUID written into the text. It then binds twelve named
 * parameters carrying caller-given identifiers and fixed values. The caller gets an unexecuted
 * command tied to the given connection.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 短导
    /// </summary>
    public partial class DShortGuides : DBasic, IShortGuides
    {
        #region 副本
        /// <summary>
        /// Keys of the first column list, in statement order. It has 89 entries and pairs by
        /// position with SelectColumnKeys, so adding, removing or reordering an entry here needs
        /// the same change there.
        /// </summary>
        private static readonly int[] InsertColumnKeys =
        {
            5738, 2612, 9348, 3458, 9368, 3474, 9390, 9424, 9452, 9480, 5846, 9506,
            9522, 9536, 9556, 9572, 9594, 9610, 9632, 9648, 9670, 9684, 9704, 9720,
            9742, 9756, 9776, 9792, 9814, 9828, 9848, 9864, 9886, 9900, 10360, 10376,
            10398, 10414, 10436, 10450, 10470, 10486, 10508, 10522, 10542, 10558, 10580, 10594,
            10614, 10630, 10652, 10666, 11126, 11142, 11164, 11180, 11202, 11216, 11236, 11252,
            11274, 11288, 11308, 11324, 11346, 11360, 11380, 11396, 11418, 11432, 44588, 44604,
            52936, 52952, 52974, 52988, 53008, 53024, 53046, 53060, 53080, 53096, 53118, 53132,
            53152, 53168, 53190, 53204, 11892
        };

        /// <summary>
        /// Keys of the second column list, positionally matched to InsertColumnKeys, with the same
        /// count of 89. At many positions the key equals the one in InsertColumnKeys, often
        /// repeated once per pair, while the leading positions use different keys.
        /// </summary>
        private static readonly int[] SelectColumnKeys =
        {
            5936, 2744, 11906, 3860, 11928, 3878, 11952, 11988, 12018, 9480, 6054, 12076,
            9522, 9522, 9556, 9556, 9594, 9594, 9632, 9632, 9670, 9670, 9704, 9704,
            9742, 9742, 9776, 9776, 9814, 9814, 9848, 9848, 9886, 9886, 10360, 10360,
            10398, 10398, 10436, 10436, 10470, 10470, 10508, 10508, 10542, 10542, 10580, 10580,
            10614, 10614, 10652, 10652, 11126, 11126, 11164, 11164, 11202, 11202, 11236, 11236,
            11274, 11274, 11308, 11308, 11346, 11346, 11380, 11380, 11418, 11418, 44588, 44588,
            52936, 52936, 52974, 52974, 53008, 53008, 53046, 53046, 53080, 53080, 53118, 53118,
            53152, 53152, 53190, 53190, 11892
        };

        /// <summary>
        /// NoInlining stops the runtime from inlining this method into its callers. The statement
        /// shape never changes between calls; only aSUUID in the text and the parameter values
        /// vary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetCopyCommand(DbConnection aConn, Int64 aSUUID, Int64 aPlanUUID, Int64 aPlanID, Int64 aGroupUUID, Int64 aGroupID, Int64 aUUID)
		{
            StringBuilder lSQL = new StringBuilder();
            List<SQLiteParameter> lParameterList = new List<SQLiteParameter>();
            // Opening fragment: entry 2260, the table name, then entry 474.
            lSQL.Append(StringTable.StringTable.Get(2260) + JW_ShortGuides.TableName + StringTable.StringTable.Get(474));
            // Every column entry is followed by entry 390, including the last one, before the next
            // fixed fragment is appended.
            foreach (int lKey in InsertColumnKeys)
            {
                lSQL.Append(StringTable.StringTable.Get(lKey));
                lSQL.Append(StringTable.StringTable.Get(390));
            }
            lSQL.Append(StringTable.StringTable.Get(2288));
            lSQL.Append(StringTable.StringTable.Get(2956));
            // Walks SelectColumnKeys in the same way, so the second list lines up one-to-one with
            // the first.
            foreach (int lKey in SelectColumnKeys)
            {
                lSQL.Append(StringTable.StringTable.Get(lKey));
                lSQL.Append(StringTable.StringTable.Get(390));
            }
            lSQL.Append(StringTable.StringTable.Get(2364));
            // aSUUID goes into the text rather than a parameter. As an Int64, its ToString output
            // holds only digits and an optional minus sign.
            lSQL.Append(StringTable.StringTable.Get(2978) + JW_ShortGuides.TableName + StringTable.StringTable.Get(2998) + JW_ShortGuides.TableName + StringTable.StringTable.Get(6154) + aSUUID.ToString());
            lSQL.Append(StringTable.StringTable.Get(2182));
			// Parameter names reuse the entries of several InsertColumnKeys keys, so changing one
			// of those keys also changes the name being bound.
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(5738) ,Value = aUUID} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(2612) ,Value = 0L} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(9348) ,Value = aPlanUUID} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(3458) ,Value = aPlanID} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(9368) ,Value = aGroupUUID} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(3474) ,Value = aGroupID} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(9390) ,Value = 0} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(9424) ,Value = 0} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(9452) ,Value = Editor.Domain.CommEnum.EOnlineStatus.Offline} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(5846) ,Value = 1} );
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(9506) ,Value = 1} );
			// The timestamp is taken when the command is built, not when it is executed.
			lParameterList.Add(new SQLiteParameter{ ParameterName = StringTable.StringTable.Get(2288) ,Value = MyTools.CurrentDateTime()} );

			// No transaction is set and the command is not run. The caller owns it and must
			// execute and dispose it.
			DbCommand lCommand = new SQLiteCommand();
			lCommand.Connection = aConn;
			lCommand.CommandText = lSQL.ToString();
			lCommand.Parameters.AddRange(lParameterList.ToArray());
            return lCommand;
		}
		#endregion
	}
}
