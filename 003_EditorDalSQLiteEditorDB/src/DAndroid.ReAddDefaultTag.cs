/*
 * Builds two SQLite UPDATE commands on the JW_Android table and returns them unexecuted, bound to
 * the caller's connection. One rewrites the row matched by SUUID: it attaches the row to the given
 * plan and group, sets a new UUID, fixed OP, type and compare values, and a fresh sync time. The
 * other detaches the rows matched by ID from any plan and group, enables them and marks them as
 * default entries. Neither method opens, executes or disposes anything.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 精英倍速
    /// </summary>
    public partial class DAndroid : DBasic, IAndroid
    {
		/// <summary>
        /// 获组合单元点速度点覆盖组合单元点速度点(DeleteReAdd) 并再次添加人工点、速度点---作为一个整体，不然组片服务器调用时会出错
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aSUUID"></param>
        /// <param name="aPlanUUID">计划唯一编号</param>
        /// <param name="aPlanID">计划编号</param>
        /// <param name="aGroupUUID">组合单元唯一编号</param>
        /// <param name="aGroupID">组合单元编号</param>
        /// <param name="aUUID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
		{
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parList = new List<SQLiteParameter>();

            #region 覆盖删除、添加组合单元点变速点

            // The SUUID is concatenated into the text rather than bound, but because it is a long
            // its string form holds only digits and an optional minus sign.
            sb.Append(" UPDATE " + JW_Android.TableName + " SET");
            sb.Append(" " + JW_Android.fiUUID + " =@UUID,");
            sb.Append(" " + JW_Android.fiOP + " =@OP,");
            sb.Append(" " + JW_Android.fiPlanUUID + " =@PlanUUID,");
            sb.Append(" " + JW_Android.fiPlanID + " =@PlanID,");
            sb.Append(" " + JW_Android.fiGroupUUID + " =@GroupUUID,");
            sb.Append(" " + JW_Android.fiGroupID + " =@GroupID,");
            sb.Append(" " + JW_Android.fiType + " =@Type,");
            sb.Append(" " + JW_Android.fiCompare + " =@Compare,");
            sb.Append(" " + JW_Android.fiSync + " =@Sync");
            sb.Append(" WHERE " + JW_Android.fiSUUID + " =" + aSUUID.ToString());

            // Binding relies on each JW_Android field constant naming the matching @ placeholder
            // in the text above, so renaming one side means changing the other.
            parList.Add(new SQLiteParameter { ParameterName = JW_Android.fiUUID, Value = aUUID });
            // OP is reset to 0 here, while the default-tag command below writes Op.Modified.
            parList.Add(new SQLiteParameter { ParameterName = JW_Android.fiOP, Value = 0L });
            parList.Add(new SQLiteParameter { ParameterName = JW_Android.fiPlanUUID, Value = aPlanUUID });
            parList.Add(new SQLiteParameter { ParameterName = JW_Android.fiPlanID, Value = aPlanID });
            parList.Add(new SQLiteParameter { ParameterName = JW_Android.fiGroupUUID, Value = aGroupUUID });
            parList.Add(new SQLiteParameter { ParameterName = JW_Android.fiGroupID, Value = aGroupID });
            // Type and Compare are bound as int literals, not as the enum values the other method
            // uses, while the IDs and UUIDs are longs.
            parList.Add(new SQLiteParameter { ParameterName = JW_Android.fiType, Value = 1 });
            parList.Add(new SQLiteParameter { ParameterName = JW_Android.fiCompare, Value = 1 });
            // Sync is stamped when the command is built, not when it runs.
            parList.Add(new SQLiteParameter { ParameterName = JW_Android.fiSync, Value = MyTools.CurrentDateTime() });

			#endregion

            // Running the command, disposing it and wrapping it in a transaction with the related
            // inserts all fall to the caller.
            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(parList.ToArray());
            return cmd;
        }

        /// <summary>
        /// 保存为默认变速点(是否覆盖) DefaultTag
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parList = new List<SQLiteParameter>();

            #region 设为默认变速点

            sb.Append(" UPDATE " + JW_Android.TableName + " SET ");
            // Type, Compare and OP go into the SQL text as the enums' integer values, so only the
            // IDs are parameters.
            sb.Append(" "+JW_Android.fiType+ "="+((int)AndroidType.Default).ToString() + "," + JW_Android.fiCompare + "=" + ((int)AndroidCompare.Complate).ToString() + ",");
            sb.Append(" "+JW_Android.fiIsEnabled+ "=1,");
            // Zeroing plan and group IDs and UUIDs detaches the rows from any plan or group.
            sb.Append(" " + JW_Android.fiGroupID + "=0,");
            sb.Append(" " + JW_Android.fiGroupUUID + "=0,");
            sb.Append(" " + JW_Android.fiPlanID + "=0,");
            sb.Append(" " + JW_Android.fiPlanUUID + "=0,");
            sb.Append(" " + JW_Android.fiOP + "=" + ((int)Op.Modified).ToString());

            List<string> idNames = new List<string>();
            // Each ID gets its own placeholder. For [7, 9] this yields @ID0=7 and @ID1=9, giving
            // IN (@ID0,@ID1). A duplicate ID just repeats a match, and a null list throws at
            // Count.
            for (int i = 0; i < aIndexs.Count; i++)
            {
                string idName = "@ID" + i.ToString();
                idNames.Add(idName);
                parList.Add(new SQLiteParameter { ParameterName = idName, Value = aIndexs[i] });
            }

            // An empty list produces IN (), which SQLite accepts and which matches no rows.
            sb.Append(" WHERE " + JW_Android.fiID + " IN (" + string.Join(",", idNames) + ") ");

            #endregion

            DbCommand cmd = new SQLiteCommand();
            cmd.Connection = aConn;
            cmd.CommandText = sb.ToString();
            cmd.Parameters.AddRange(parList.ToArray());
            return cmd;
        }
    }
}
