namespace Editor.DalSQLite.EditorDB
{
    using Editor.DalInterface.EditorDB;
    using Editor.DalSQLite.Basic;
    using Pro.Common;
    using System.Data.Common;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class DWindows : DBasic, IWindows
    {
        /// <summary>
        /// Each entry here pairs by position with the entry at the same index in CopyValueIds, so
        /// both arrays must keep the same length and order. Adding, removing or moving a column
        /// means editing both arrays at the same index.
        /// </summary>
        private static readonly int[] CopyColumnIds =
        {
            5738, 2612, 9348, 3458, 9368, 3474, 9390, 9424, 9452, 9480,
            5846, 9506, 9522, 9536, 9556, 9572, 9594, 9610, 44228, 44256,
            38856, 38868, 56504, 56520, 10360, 10376, 44348, 44376, 38954, 38966,
            56542, 56558, 11126, 11142, 44468, 44496, 39052, 39064, 56580, 56596,
            44588, 44604, 44626, 44654, 39150, 39162, 56618, 56634, 11892, 2288
        };

        /// <summary>
        /// Where an id equals the column id at the same index, that column's value is copied from
        /// the source row unchanged. Where it differs, the column gets a new value, such as one of
        /// the parameters added in GetCopyCommand.
        /// </summary>
        private static readonly int[] CopyValueIds =
        {
            5936, 2744, 11906, 3860, 11928, 3878, 11952, 11988, 12018, 9480,
            6054, 12076, 9522, 9522, 9556, 9556, 9594, 9594, 44228, 44228,
            38856, 38856, 56504, 56504, 10360, 10360, 44348, 44348, 38954, 38954,
            56542, 56542, 11126, 11126, 44468, 44468, 39052, 39052, 56580, 56580,
            44588, 44588, 44626, 44626, 39150, 39150, 56618, 56618, 11892, 2364
        };

        /// <summary>
        /// Writes the strings for the ids with the separator between items only, so nothing leads
        /// or trails. An empty array appends nothing.
        /// </summary>
        private static void AppendList(StringBuilder builder, int[] ids)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                if (i > 0)
                {
                    builder.Append(StringTable.StringTable.Get(390));
                }
                builder.Append(StringTable.StringTable.Get(ids[i]));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            StringBuilder builder = new StringBuilder();
            System.Collections.Generic.List<System.Data.SQLite.SQLiteParameter> list = new System.Collections.Generic.List<System.Data.SQLite.SQLiteParameter>();
            builder.Append(StringTable.StringTable.Get(2260) + Editor.Domain.EditorDB.JW_Windows.TableName + StringTable.StringTable.Get(474));
            AppendList(builder, CopyColumnIds);
            builder.Append(StringTable.StringTable.Get(2956));
            AppendList(builder, CopyValueIds);
            // The source row is selected by aSUUID, which is written into the command text rather
            // than passed as a parameter.
            builder.Append(StringTable.StringTable.Get(2978) + Editor.Domain.EditorDB.JW_Windows.TableName + StringTable.StringTable.Get(2998) + Editor.Domain.EditorDB.JW_Windows.TableName + StringTable.StringTable.Get(6154) + aSUUID.ToString());
            builder.Append(StringTable.StringTable.Get(2182));
            // Parameter names reuse the column ids of the reset columns, so every column id whose
            // value id differs needs a matching parameter here.
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(5738), Value = aUUID });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(2612), Value = 0L });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(9348), Value = aPlanUUID });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(3458), Value = aPlanID });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(9368), Value = aGroupUUID });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(3474), Value = aGroupID });
            // These values are int, while the ids above are long.
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(9390), Value = 0 });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(9424), Value = 0 });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(9452), Value = Editor.Domain.CommEnum.EOnlineStatus.Offline });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(5846), Value = 1 });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(9506), Value = 1 });
            list.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = StringTable.StringTable.Get(2288), Value = MyTools.CurrentDateTime() });
            DbCommand command = new System.Data.SQLite.SQLiteCommand
            {   
                Connection = (System.Data.SQLite.SQLiteConnection)aConn,
                CommandText = builder.ToString()
            };
            // Parameters are attached only after the command text is complete, so they line up
            // with the finished statement.
            command.Parameters.AddRange(list.ToArray());
            return command;
        }
    }
}
