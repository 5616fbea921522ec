/*
 * Builds unexecuted SQLite commands for the SeniorIos table and returns them to the caller, who
 * runs them on the supplied connection. GetDeleteReAddCommand copies one stored row into a new row
 * under a new identity, plan and group. It resets visibility and sync time and keeps every other
 * column from the source. GetDefaultTagCommand assembles an insert whose values depend on nested
 * conditions over tag, plan and group inputs and row columns. Neither method opens the connection
 * or executes anything, so the order of execution is up to the caller.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据访问类:SeniorIos
    /// </summary>
    public partial class DSeniorIos : DBasic, ISeniorIos
    {
        /// <summary>
        /// 删除并重新添加
        /// </summary>
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            // The SQL text and its parameters are gathered separately and joined onto one command
            // at the end, so each "@name" written into the text needs a parameter of the same
            // field name in tPms.
            StringBuilder tSql = new StringBuilder();
            List<SQLiteParameter> tPms = new List<SQLiteParameter>();

            // The column list here and the SELECT list below are matched by position, 38 entries
            // each, so adding, removing or reordering a column must be done at the same place in
            // both lists.
            tSql.Append(@"INSERT INTO '" + JW_SeniorIos.TableName + "' ("); ;
            tSql.Append(JW_SeniorIos.Field_UUID + ",");
            tSql.Append(JW_SeniorIos.Field_ID + ",");
            tSql.Append(JW_SeniorIos.Field_PlanUUID + ",");
            tSql.Append(JW_SeniorIos.Field_PlanID + ",");
            tSql.Append(JW_SeniorIos.Field_GroupUUID + ",");
            tSql.Append(JW_SeniorIos.Field_GroupID + ",");
            tSql.Append(JW_SeniorIos.Field_Tag + ",");
            tSql.Append(JW_SeniorIos.Field_IsLocked + ",");
            tSql.Append(JW_SeniorIos.Field_BlendMode + ",");
            tSql.Append(JW_SeniorIos.Field_MoveMode + ",");
            tSql.Append(JW_SeniorIos.Field_IsVisible + ",");
            tSql.Append(JW_SeniorIos.Field_OpacityVisible + ",");
            tSql.Append(JW_SeniorIos.Field_IsMoving + ",");
            tSql.Append(JW_SeniorIos.Field_MergeLevel + ",");
            tSql.Append(JW_SeniorIos.Field_DTLineTexture + ",");
            tSql.Append(JW_SeniorIos.Field_DTLineColor + ",");
            tSql.Append(JW_SeniorIos.Field_DTLineWidthMix + ",");
            tSql.Append(JW_SeniorIos.Field_DTLineWidthMax + ",");
            tSql.Append(JW_SeniorIos.Field_DTImage + ",");
            tSql.Append(JW_SeniorIos.Field_FakeChildTrans + ",");
            tSql.Append(JW_SeniorIos.Field_CFX2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFY2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFTX + ",");
            tSql.Append(JW_SeniorIos.Field_CFTY + ",");
            tSql.Append(JW_SeniorIos.Field_CFOpacity2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFAccR2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFAccG2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFAccB2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFCircleR2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFCircleG2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFCircleB2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFMinClamp2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFMaxClamp2 + ",");
            tSql.Append(JW_SeniorIos.Field_IsDepthChildTran + ",");
            tSql.Append(JW_SeniorIos.Field_Depth2 + ",");
            tSql.Append(JW_SeniorIos.Field_DepthMin2 + ",");
            tSql.Append(JW_SeniorIos.Field_DepthMax2 + ",");
            tSql.Append(JW_SeniorIos.Field_SyncTime);
            // Using INSERT ... SELECT instead of INSERT ... VALUES lets the unprefixed column
            // names below read their values from the source row found by the WHERE clause.
            tSql.Append(@") SELECT ");
            tSql.Append(@"@" + JW_SeniorIos.Field_UUID + ",");
            tSql.Append(@"@" + JW_SeniorIos.Field_ID + ",");
            tSql.Append(@"@" + JW_SeniorIos.Field_PlanUUID + ",");
            tSql.Append(@"@" + JW_SeniorIos.Field_PlanID + ",");
            tSql.Append(@"@" + JW_SeniorIos.Field_GroupUUID + ",");
            tSql.Append(@"@" + JW_SeniorIos.Field_GroupID + ",");
            // Tag, lock, blend and move settings carry over unchanged from the source row because
            // these names have no "@" prefix.
            tSql.Append(JW_SeniorIos.Field_Tag + ",");
            tSql.Append(JW_SeniorIos.Field_IsLocked + ",");
            tSql.Append(JW_SeniorIos.Field_BlendMode + ",");
            tSql.Append(JW_SeniorIos.Field_MoveMode + ",");
            // Both visibility columns are bound to parameters, so the copy is always made visible
            // whatever the source row held.
            tSql.Append(@"@" + JW_SeniorIos.Field_IsVisible + ",");
            tSql.Append(@"@" + JW_SeniorIos.Field_OpacityVisible + ",");
            tSql.Append(JW_SeniorIos.Field_IsMoving + ",");
            tSql.Append(JW_SeniorIos.Field_MergeLevel + ",");
            tSql.Append(JW_SeniorIos.Field_DTLineTexture + ",");
            tSql.Append(JW_SeniorIos.Field_DTLineColor + ",");
            tSql.Append(JW_SeniorIos.Field_DTLineWidthMix + ",");
            tSql.Append(JW_SeniorIos.Field_DTLineWidthMax + ",");
            tSql.Append(JW_SeniorIos.Field_DTImage + ",");
            tSql.Append(JW_SeniorIos.Field_FakeChildTrans + ",");
            tSql.Append(JW_SeniorIos.Field_CFX2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFY2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFTX + ",");
            tSql.Append(JW_SeniorIos.Field_CFTY + ",");
            tSql.Append(JW_SeniorIos.Field_CFOpacity2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFAccR2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFAccG2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFAccB2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFCircleR2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFCircleG2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFCircleB2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFMinClamp2 + ",");
            tSql.Append(JW_SeniorIos.Field_CFMaxClamp2 + ",");
            tSql.Append(JW_SeniorIos.Field_IsDepthChildTran + ",");
            tSql.Append(JW_SeniorIos.Field_Depth2 + ",");
            tSql.Append(JW_SeniorIos.Field_DepthMin2 + ",");
            tSql.Append(JW_SeniorIos.Field_DepthMax2 + ",");
            // SyncTime is the last column in both lists, so it is the only entry without a
            // trailing comma.
            tSql.Append(@"@" + JW_SeniorIos.Field_SyncTime);
            // The source row is chosen by its SUUID, with the value written straight into the text
            // as a number. If no row matches, the statement inserts nothing, and if several match,
            // each gives one copy with the same new UUID.
            tSql.Append(@" FROM " + JW_SeniorIos.TableName + " WHERE " + JW_SeniorIos.TableName + ".SUUID=" + aSUUID.ToString());
            tSql.Append(@";");

            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_UUID, Value = aUUID });
            // ID is set to 0 for the new row rather than copied, while the UUID comes from the
            // caller's aUUID.
            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_ID, Value = 0L });
            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_PlanUUID, Value = aPlanUUID });
            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_PlanID, Value = aPlanID });
            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_GroupUUID, Value = aGroupUUID });
            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_GroupID, Value = aGroupID });
            // The integer 1 written to IsVisible and OpacityVisible is what makes the copied row
            // visible.
            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_IsVisible, Value = 1 });
            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_OpacityVisible, Value = 1 });
            // The sync time is taken when the command is built, not when it runs, so a command
            // held back before execution records the earlier time.
            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_SyncTime, Value = MyTools.CurrentDateTime() });

            // The caller owns the returned command, executes it, and must dispose of it; aConn is
            // only attached here.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = tSql.ToString();
            cmd.Parameters.AddRange(tPms.ToArray());

            return cmd;
        }

        /// <summary>
        /// Builds one insert statement whose selected value comes from nested if expressions on the
        /// tag, plan and group parameters, and binds the given index list as a single parameter.
        /// </summary>
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            #region SQLString
            StringBuilder tSql = new StringBuilder();
            List<SQLiteParameter> tPms = new List<SQLiteParameter>();

            // The column part of this insert writes assignment-style entries, Index equal to 0 and
            // Tag equal to 2, as literal text between the parentheses.
            tSql.Append(@"INSERT INTO " + JW_SeniorIos.TableName + "("); ;
            tSql.Append(@"" + JW_SeniorIos.Index + "=" + 0+",");
            tSql.Append(@"" + JW_SeniorIos.Tag + "=" + 2 + ")");

            // Everything from here to the closing parentheses forms one expression wrapped in
            // FROM_UNIXTIME, passed through order.
            tSql.Append(@"SELECT order FROM_UNIXTIME(");
            // The first branch applies when @Tag is 0. A zero @PlanUUID and a zero @GroupUUID
            // narrow the test until only parent being 0 with tag 2 yields 1. Nonzero inputs widen
            // it to also accept visible rows of tag 0 or tag 1, and the opacity column as well
            // when both UUIDs are nonzero.
            tSql.Append(@"if (@" + JW_SeniorIos.Field_Tag + " == 0,");
            tSql.Append(@"(if(@" + JW_SeniorIos.Field_PlanUUID + " ==0,"); 
            tSql.Append(@"if(@" + JW_SeniorIos.Field_GroupUUID + " == 0,");
            tSql.Append(@"if(parent==0 and tag==2,1,0),"); 
            tSql.Append(@"if(parent==0 and ((tag==0 and isvisible = 1) or tag==2),1,0))");
            tSql.Append(@"),"); 
            tSql.Append(@"(if(@" + JW_SeniorIos.Field_GroupUUID + " == 0,"); 
            tSql.Append(@"if(parent==0 and ((tag==1 and isvisible = 1) or tag==2),1,0),"); 
            tSql.Append(@"if(parent==0 and ((tag==1 and isvisible = 1 and opacity=1) or tag==2),1,0)))"); 
            tSql.Append(@"), ");
            
            // The branch for @Tag equal to 1 repeats the same nested plan and group tests as the
            // @Tag 0 branch, term for term.
            tSql.Append(@"if (@" + JW_SeniorIos.Field_Tag + " == 1,");
            tSql.Append(@"(if(@" + JW_SeniorIos.Field_PlanUUID + " ==0,"); 
            tSql.Append(@"if(@" + JW_SeniorIos.Field_GroupUUID + " == 0,");
            tSql.Append(@"if(parent==0 and tag==2,1,0),");
            tSql.Append(@"if(parent==0 and ((tag==0 and isvisible = 1) or tag==2),1,0))");
            tSql.Append(@"),"); 
            tSql.Append(@"(if(@" + JW_SeniorIos.Field_GroupUUID + " == 0,");
            tSql.Append(@"if(parent==0 and ((tag==1 and isvisible = 1) or tag==2),1,0),"); 
            tSql.Append(@"if(parent==0 and ((tag==1 and isvisible = 1 and opacity=1) or tag==2),1,0)))");
            tSql.Append(@")))");
            tSql.Append(@";");

            // The index list is joined into one comma-separated string, so [3, 7] becomes "3,7",
            // and bound under the UUID field name. An empty list gives an empty string.
            tPms.Add(new SQLiteParameter() { ParameterName = JW_SeniorIos.Field_UUID, Value = string.Join(",", aIndexs) });

            // As in GetDeleteReAddCommand, the command is only attached to aConn and returned, and
            // the caller is responsible for executing and disposing of it.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = tSql.ToString();
            cmd.Parameters.AddRange(tPms.ToArray());

            return cmd;
            #endregion
        }
    }
}
