/*
 * Builds, without running, a single SQLite command against the JW_Links table whose text is
 * assembled from string-table fragments. A list of target column fragments and a list of value
 * fragments are written out in order, and the statement ends with the table name twice and the
 * source UUID. Nine named parameters then supply the new record's UUID, the plan and group
 * identifiers, fixed flags and the current time. The caller owns the connection and must execute
 * and dispose the returned command.
 */
using System.Collections.Generic;
using System.Text;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using System.Data.Common;
using System.Data.SQLite;
using Pro.Common;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// JW_Links数据层接口实现类
    /// </summary>
    public partial class DLinks : DBasic, ILinks
    {


        /// <summary>
        /// 获取复制指定记录插入指定计划明细组的语句
        /// </summary>
        /// <param name="aConn">数据库连接对象</param>
        /// <param name="aSUUID">来源明细段UUID</param>
        /// <param name="aPlanUUID">计划UUID</param>
        /// <param name="aPlanID">计划ID</param>
        /// <param name="aGroupUUID">组UUID</param> 
        /// <param name="aGroupID">组ID</param> 
        /// <param name="aUUID">计划明细对象UUID</param>
        /// <returns>执行插入的数据库命令对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID,
            long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            // Fragments are appended in a fixed order, so the finished text depends on that order;
            // the parameters are bound by name afterwards.
            StringBuilder lSql = new StringBuilder();
            List<SQLiteParameter> lParam = new List<SQLiteParameter>();

            // 目标字段
            int[] lColumns = new int[]
            {
                5738, 2612, 9348, 3458, 9368, 3474, 9390, 9424, 9452, 9480,
                5846, 9506, 9522, 9536, 9556, 9572,
                38788, 38802, 38822, 38836, 38856, 38868, 38886, 38900, 38920, 38934,
                38954, 38966, 38984, 38998, 39018, 39032, 39052, 39064, 39082, 39096,
                39116, 39130, 39150, 39162, 39180, 39194, 39214, 39228, 39248, 39260,
                39278, 39292, 39312, 39326, 39346, 39358, 39376, 39390, 39410, 39424,
                39444, 39456, 39474, 39488, 39508, 39522, 39542, 39554, 39572, 39586,
                39606, 39620, 39640, 39652, 39670, 39686, 39708, 39724, 39746, 39760,
                11892
            };

            // 取值字段
            int[] lValues = new int[]
            {
                5936, 2744, 11906, 3860, 11928, 3878, 9390, 9424, 9452, 9480,
                6054, 12076,
                9522, 9522, 9556, 9556,
                38788, 38788, 38822, 38822, 38856, 38856, 38886, 38886, 38920, 38920,
                38954, 38954, 38984, 38984, 39018, 39018, 39052, 39052, 39082, 39082,
                39116, 39116, 39150, 39150, 39180, 39180, 39214, 39214, 39248, 39248,
                39278, 39278, 39312, 39312, 39346, 39346, 39376, 39376, 39410, 39410,
                39444, 39444, 39474, 39474, 39508, 39508, 39542, 39542, 39572, 39572,
                39606, 39606, 39640, 39640, 39670, 39670, 39708, 39708, 39746, 39746,
                11892
            };

            // lColumns and lValues each hold 77 entries and pair by position, so adding or
            // removing one means changing both at the same index; where a value entry equals its
            // column entry, that column reuses the same fragment, e.g. 9390 to 9390.
            lSql.Append(StringTable.StringTable.Get(2260) + JW_Links.TableName + StringTable.StringTable.Get(474));

            // The separator fragment 390 follows every column entry, including the last, before
            // fragments 2288 and 2956 close the column list.
            foreach (int lColumn in lColumns)
            {
                lSql.Append(StringTable.StringTable.Get(lColumn));
                lSql.Append(StringTable.StringTable.Get(390));
            }
            lSql.Append(StringTable.StringTable.Get(2288));
            lSql.Append(StringTable.StringTable.Get(2956));

            // Written in the same order as lColumns; pairs such as 9522, 9522 give two target
            // columns the same value fragment.
            foreach (int lValue in lValues)
            {
                lSql.Append(StringTable.StringTable.Get(lValue));
                lSql.Append(StringTable.StringTable.Get(390));
            }
            lSql.Append(StringTable.StringTable.Get(2364));

            // aSUUID goes into the text as the digits of a long rather than as a bound parameter.
            lSql.Append(StringTable.StringTable.Get(2978) + JW_Links.TableName + StringTable.StringTable.Get(2998) + JW_Links.TableName + StringTable.StringTable.Get(6154) + aSUUID.ToString());
            lSql.Append(StringTable.StringTable.Get(2182));

            // Each parameter name comes from the same string ID as a target column entry, so a
            // changed ID must match on both sides.
            lParam.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.Get(5738), Value = aUUID });
            lParam.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.Get(2612), Value = 0L });
            lParam.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.Get(9348), Value = aPlanUUID });
            lParam.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.Get(3458), Value = aPlanID });
            lParam.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.Get(9368), Value = aGroupUUID });
            lParam.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.Get(3474), Value = aGroupID });
            // The two flag parameters are plain int 1, while the second parameter is a long zero.
            lParam.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.Get(5846), Value = 1 });
            lParam.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.Get(9506), Value = 1 });
            // The time is read once here, when the command is built, not when it runs.
            lParam.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.Get(2288), Value = MyTools.CurrentDateTime() });


            // No transaction is set here; the command only joins one if the caller assigns it.
            DbCommand lCommand = new SQLiteCommand();
            lCommand.Connection = aConn;
            lCommand.CommandText = lSql.ToString();
            lCommand.Parameters.AddRange(lParam.ToArray());

            return lCommand;


        }



    }
}
