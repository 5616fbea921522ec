/*
 * Builds, but does not run, a SQLite INSERT ... SELECT command that duplicates rows of the
 * JW_PCShortSublinks table under new plan and group identifiers. GetCopyCommand assembles three
 * things: a target column list, a matching select list that mixes bound parameters with columns
 * read from the source rows, and the parameter set. GetDeleteReAddCommand passes its arguments
 * straight through to GetCopyCommand. The SUUID argument picks the source rows, while the other
 * arguments supply the identifiers of the copy. The caller receives the command on the given
 * connection and is left to execute it.
 */
using Editor.DalInterface.EditorDB;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DPCShortSublinks : Basic.DBasic, IPCShortSublinks
	{
		/*获取新增指令对象-重载2 开始*/
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
		{
			// The text is built piece by piece. INSERT ... SELECT pairs target columns with select
			// entries by position, so the two lists must keep the same length and order (58
			// entries each here).
			StringBuilder wStrBuilder = new StringBuilder();
			// Collects the values bound to the @-placeholders that appear in the select list.
			List<SQLiteParameter> wParaList = new List<SQLiteParameter>();
			// The same table is both the target and the source, so copied rows land in the table
			// they were read from.
			wStrBuilder.Append("INSERT INTO " + Editor.Domain.EditorDB.JW_PCShortSublinks.TableName + "(");
			wStrBuilder.Append("UUID,");
			wStrBuilder.Append("SUUID,");
			wStrBuilder.Append("PlanUUID,");
			wStrBuilder.Append("PlanID,");
			wStrBuilder.Append("GroupUUID,");
			wStrBuilder.Append("GroupID,");
			wStrBuilder.Append("GroupStrokeMaxCount,");
			wStrBuilder.Append("ShortStrokeMaxCount,");
			wStrBuilder.Append("OnlineStatus,");
			// Column names here and below are fetched from the string table rather than written as
			// literals. Each entry adds one target column, so adding or removing one needs a
			// matching change at the same position in the select list.
			wStrBuilder.Append(StringTable.StringTable.Get(9480) + ",");
			wStrBuilder.Append("ViewForward,");
			wStrBuilder.Append("IsTSAsPoint,");
			// From here on the target columns come in pairs. The select list below fills both
			// members of each pair from a single source column.
			wStrBuilder.Append(StringTable.StringTable.Get(9522) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(9536) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(9556) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(9572) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38822) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38836) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38856) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38868) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38920) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38934) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38954) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38966) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39018) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39032) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39052) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39064) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39116) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39130) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39150) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39162) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39214) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39228) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39248) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39260) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39312) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39326) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39346) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39358) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39410) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39424) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39444) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39456) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39508) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39522) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39542) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39554) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39606) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39620) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39640) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39652) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39708) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39724) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39746) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39760) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(11892) + ",");
			wStrBuilder.Append("CreateTime)");
			// The select list starts here. The identifiers of the copy are bound values, not
			// columns of the source row.
			wStrBuilder.Append(" Select @UUID,");
			wStrBuilder.Append("@SUUID,");
			wStrBuilder.Append("@PlanUUID,");
			wStrBuilder.Append("@PlanID,");
			wStrBuilder.Append("@GroupUUID,");
			// SQLite computes the new GroupID as one above the argument. For aGroupID 4 the
			// expression gives 5.0, a real value whose stored form then follows the column's
			// declared affinity.
			wStrBuilder.Append("@GroupID+1.0,");
			// These two counts are read from the source row, so the copy keeps the original
			// limits.
			wStrBuilder.Append("GroupStrokeMaxCount,");
			wStrBuilder.Append("ShortStrokeMaxCount,");
			wStrBuilder.Append("@OnlineStatus,");
			// Copied unchanged from the source row.
			wStrBuilder.Append(StringTable.StringTable.Get(9480) + ",");
			wStrBuilder.Append("@ViewForward,");
			wStrBuilder.Append("@IsTSAsPoint,");
			// Each of these lines names the first column of a pair twice, so both target columns
			// of that pair receive the source's value of the first. For example, the entry fetched
			// with 9522 fills the targets fetched with 9522 and 9536.
			wStrBuilder.Append(StringTable.StringTable.Get(9522) + "," + StringTable.StringTable.Get(9522) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(9556) + "," + StringTable.StringTable.Get(9556) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38822) + "," + StringTable.StringTable.Get(38822) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38856) + "," + StringTable.StringTable.Get(38856) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38920) + "," + StringTable.StringTable.Get(38920) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(38954) + "," + StringTable.StringTable.Get(38954) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39018) + "," + StringTable.StringTable.Get(39018) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39052) + "," + StringTable.StringTable.Get(39052) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39116) + "," + StringTable.StringTable.Get(39116) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39150) + "," + StringTable.StringTable.Get(39150) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39214) + "," + StringTable.StringTable.Get(39214) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39248) + "," + StringTable.StringTable.Get(39248) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39312) + "," + StringTable.StringTable.Get(39312) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39346) + "," + StringTable.StringTable.Get(39346) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39410) + "," + StringTable.StringTable.Get(39410) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39444) + "," + StringTable.StringTable.Get(39444) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39508) + "," + StringTable.StringTable.Get(39508) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39542) + "," + StringTable.StringTable.Get(39542) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39606) + "," + StringTable.StringTable.Get(39606) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39640) + "," + StringTable.StringTable.Get(39640) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39708) + "," + StringTable.StringTable.Get(39708) + ",");
			wStrBuilder.Append(StringTable.StringTable.Get(39746) + "," + StringTable.StringTable.Get(39746) + ",");
			// This is the last column copied from the source; the creation time after it is bound
			// rather than copied.
			wStrBuilder.Append(StringTable.StringTable.Get(11892) + ",");
			wStrBuilder.Append("@CreateTime");
			wStrBuilder.Append(" From " + Editor.Domain.EditorDB.JW_PCShortSublinks.TableName + StringTable.StringTable.Get(2998) + Editor.Domain.EditorDB.JW_PCShortSublinks.TableName);
			// aSUUID is formatted into the text as a number instead of being bound. The insert
			// adds one row for each row the query yields, so when nothing matches, nothing is
			// inserted and no error is raised.
			wStrBuilder.Append(" Where SUUID=" + aSUUID.ToString());
			wStrBuilder.Append(StringTable.StringTable.Get(2182));
			// Every row inserted by one execution carries this same UUID value.
			wParaList.Add(new SQLiteParameter { ParameterName = "@UUID", Value = aUUID });
			// The copy's SUUID is 0 whatever aSUUID is; aSUUID only chooses which source rows are
			// read.
			wParaList.Add(new SQLiteParameter { ParameterName = "@SUUID", Value = 0L });
			wParaList.Add(new SQLiteParameter { ParameterName = "@PlanUUID", Value = aPlanUUID });
			wParaList.Add(new SQLiteParameter { ParameterName = "@PlanID", Value = aPlanID });
			wParaList.Add(new SQLiteParameter { ParameterName = "@GroupUUID", Value = aGroupUUID });
			wParaList.Add(new SQLiteParameter { ParameterName = "@GroupID", Value = aGroupID });
			wParaList.Add(new SQLiteParameter { ParameterName = "@GroupStrokeMaxCount", Value = 0 });
			wParaList.Add(new SQLiteParameter { ParameterName = "@ShortStrokeMaxCount", Value = 0 });
			// Copies start offline regardless of the source row's status.
			wParaList.Add(new SQLiteParameter { ParameterName = "@OnlineStatus", Value = Editor.Domain.CommEnum.EOnlineStatus.Offline });
			// ViewForward and IsTSAsPoint are set to 1 in the copy rather than copied from the
			// source.
			wParaList.Add(new SQLiteParameter { ParameterName = "@ViewForward", Value = 1 });
			wParaList.Add(new SQLiteParameter { ParameterName = "@IsTSAsPoint", Value = 1 });
			// The timestamp is taken when the command is built, so a command executed later still
			// carries the build time.
			wParaList.Add(new SQLiteParameter { ParameterName = "@CreateTime", Value = Pro.Common.MyTools.CurrentDateTime() });
			// The command is only configured here: the connection is neither opened nor checked,
			// and the caller owns execution and disposal.
			DbCommand wDbCommand = new SQLiteCommand();
			wDbCommand.Connection = aConn;
			wDbCommand.CommandText = wStrBuilder.ToString();
			wDbCommand.Parameters.AddRange(wParaList.ToArray());
			return wDbCommand;
		}
		/*获取新增指令对象-重载2 结束*/

		/// <summary>删除重加: the row is added again under a new UUID (as the Senior tables: the copy command).</summary>
		public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
		{
			// Delegates entirely, so a delete-and-re-add produces the same INSERT ... SELECT as a
			// copy with the same arguments. This command itself deletes nothing.
			return GetCopyCommand(aConn, aSUUID, aPlanUUID, aPlanID, aGroupUUID, aGroupID, aUUID);
		}
	}
}
