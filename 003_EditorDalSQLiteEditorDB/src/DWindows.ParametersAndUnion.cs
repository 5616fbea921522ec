/*
 * Binds values from a window model to command parameters, and builds a read query that joins each
 * window row to its plan and group. SetParameter walks the requested column names and hands each
 * recognised one, with the value from the model's matching SqlGet accessor, to the base class
 * under that same name. GetSelectUnionCommand writes the SELECT and JOIN text itself and leaves
 * the WHERE, GROUP BY and ORDER BY clauses to SqlClauseBuilder. Parameters gathered for the WHERE
 * clause are attached to the returned command, which is not opened or run here.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DWindows : Basic.DBasic, IWindows
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParameter(DbCommand aComm, JW_Windows aModel, params string[] aColumns)
		{
			foreach (string aColumn in aColumns)
			{
				// There is no default branch, so a name that matches no case is silently skipped
				// and no parameter is added for it. The case strings must match the callers'
				// spelling exactly, including case.
				switch (aColumn)
				{
					#region Base

					#region ID

					// Each case passes aColumn itself as the parameter name, so the name used in
					// the SQL text has to equal this column string.
					case "UUID":
						base.SetParameter(aComm, aColumn, aModel.SqlGetUUID());
						break;
					case "ID":
						base.SetParameter(aComm, aColumn, aModel.SqlGetID());
						break;
					case "PlanUUID":
						base.SetParameter(aComm, aColumn, aModel.SqlGetPlanUUID());
						break;
					case "PlanID":
						base.SetParameter(aComm, aColumn, aModel.SqlGetPlanID());
						break;
					case "GroupUUID":
						base.SetParameter(aComm, aColumn, aModel.SqlGetGroupUUID());
						break;
					case "GroupID":
						base.SetParameter(aComm, aColumn, aModel.SqlGetGroupID());
						break;

					#endregion

					#region 逻辑性

					case "ConflictsStatus":
						base.SetParameter(aComm, aColumn, aModel.SqlGetConflictsStatus());
						break;
					case "RepeatStatus":
						base.SetParameter(aComm, aColumn, aModel.SqlGetRepeatStatus());
						break;
					case "OnlineStatus":
						base.SetParameter(aComm, aColumn, aModel.SqlGetOnlineStatus());
						break;
					case "LocalStatus":
						base.SetParameter(aComm, aColumn, aModel.SqlGetLocalStatus());
						break;

					#endregion

					#region 开始结束时间

					case "Tag":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTag());
						break;
					case "TagBak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTagBak());
						break;
					case "Pause":
						base.SetParameter(aComm, aColumn, aModel.SqlGetPause());
						break;
					case "PauseBak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetPauseBak());
						break;
					case "Repeat":
						base.SetParameter(aComm, aColumn, aModel.SqlGetRepeat());
						break;
					case "RepeatBak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetRepeatBak());
						break;

					#endregion

					#region 标题

					case "Title1":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTitle1());
						break;
					case "Title1Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTitle1Bak());
						break;
					case "Description1":
						base.SetParameter(aComm, aColumn, aModel.SqlGetDescription1());
						break;
					case "Description1Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetDescription1Bak());
						break;
					case "Url1":
						base.SetParameter(aComm, aColumn, aModel.SqlGetUrl1());
						break;
					case "Url1Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetUrl1Bak());
						break;
					case "Image1":
						base.SetParameter(aComm, aColumn, aModel.SqlGetImage1());
						break;
					case "Image1Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetImage1Bak());
						break;
					case "Title2":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTitle2());
						break;
					case "Title2Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTitle2Bak());
						break;
					case "Description2":
						base.SetParameter(aComm, aColumn, aModel.SqlGetDescription2());
						break;
					case "Description2Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetDescription2Bak());
						break;
					case "Url2":
						base.SetParameter(aComm, aColumn, aModel.SqlGetUrl2());
						break;
					case "Url2Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetUrl2Bak());
						break;
					case "Image2":
						base.SetParameter(aComm, aColumn, aModel.SqlGetImage2());
						break;
					case "Image2Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetImage2Bak());
						break;
					case "Title3":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTitle3());
						break;
					case "Title3Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTitle3Bak());
						break;
					case "Description3":
						base.SetParameter(aComm, aColumn, aModel.SqlGetDescription3());
						break;
					case "Description3Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetDescription3Bak());
						break;
					case "Url3":
						base.SetParameter(aComm, aColumn, aModel.SqlGetUrl3());
						break;
					case "Url3Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetUrl3Bak());
						break;
					case "Image3":
						base.SetParameter(aComm, aColumn, aModel.SqlGetImage3());
						break;
					case "Image3Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetImage3Bak());
						break;
					case "Title4":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTitle4());
						break;
					case "Title4Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetTitle4Bak());
						break;
					case "Description4":
						base.SetParameter(aComm, aColumn, aModel.SqlGetDescription4());
						break;
					case "Description4Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetDescription4Bak());
						break;
					case "Url4":
						base.SetParameter(aComm, aColumn, aModel.SqlGetUrl4());
						break;
					case "Url4Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetUrl4Bak());
						break;
					case "Image4":
						base.SetParameter(aComm, aColumn, aModel.SqlGetImage4());
						break;
					case "Image4Bak":
						base.SetParameter(aComm, aColumn, aModel.SqlGetImage4Bak());
						break;

					#endregion

					#region ERROR

					case "Cause":
						base.SetParameter(aComm, aColumn, aModel.SqlGetCause());
						break;


					#endregion

					#endregion

					#region 时间戳

					// Like every other branch, the value comes from the model's SqlGet accessor as
					// it is, with no conversion in this method.
					case "LastUpdateTime":
						base.SetParameter(aComm, aColumn, aModel.SqlGetLastUpdateTime());
						break;

					#endregion

				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
		{
			StringBuilder sqlBuilder = new StringBuilder();
			List<System.Data.SQLite.SQLiteParameter> aParams = new List<System.Data.SQLite.SQLiteParameter>();
			// DISTINCT drops rows whose selected values are all identical, which matters when the
			// caller chooses a narrow column list.
			sqlBuilder.Append($@"SELECT distinct ");
			// 查询列
			if (aColumns == null || aColumns.Length == 0)
			{
				// With no columns requested, every window column is selected. The trailing comma
				// is consumed by the plan columns appended next, so the list never ends with a
				// dangling comma.
				sqlBuilder.Append($@" {JW_Windows.TableName}.*,");
			}
			else
			{
				foreach (SqlColumn aColumn in aColumns)
				{
					// A column without a table name is written bare, and one with a table name is
					// qualified. For example, Title1 with no table and Tag with a table T give
					// "Title1, T.Tag," before the plan columns.
					if (string.IsNullOrEmpty(aColumn.TableName))
						sqlBuilder.Append($@"{aColumn.ColumnName},");
					else
						sqlBuilder.Append($@" {aColumn.TableName}.{aColumn.ColumnName},");
				}
			}
			// Plan and group columns get aliases (PName, PPause, GName and so on) so they do not
			// clash with the window's own Name, Pause or OnlineStatus columns in the result.
			sqlBuilder.Append($@" {JW_Plan.TableName}.Name AS PName, {JW_Plan.TableName}.Pause AS PPause, {JW_Plan.TableName}.OnlineStatus AS PPlanOnlineStatus");
			sqlBuilder.Append($@",");
			sqlBuilder.Append($@" {JW_Group.TableName}.Name AS GName, {JW_Group.TableName}.Pause AS GPause, {JW_Group.TableName}.OnlineStatus AS GGroupOnlineStatus");
			sqlBuilder.Append($@" ");
			// 查询表
			sqlBuilder.Append($@" FROM main.{JW_Windows.TableName} ");
			// LEFT JOIN keeps windows whose PlanID or GroupID has no matching row. For those rows,
			// the aliased plan or group columns come back NULL instead of the window being
			// dropped.
			sqlBuilder.Append($@"LEFT JOIN main.{JW_Plan.TableName} ");
			sqlBuilder.Append($@"ON {JW_Windows.TableName}.PlanID = {JW_Plan.TableName}.ID ");
			sqlBuilder.Append($@"LEFT JOIN main.{JW_Group.TableName} ");
			sqlBuilder.Append($@"ON {JW_Windows.TableName}.GroupID = {JW_Group.TableName}.ID ");

			// The clauses are appended in the order SQL grammar requires: WHERE, then GROUP BY,
			// then ORDER BY. AppendWhere is also what fills aParams with the values the WHERE text
			// refers to.
			SqlClauseBuilder.AppendWhere(sqlBuilder, aWhere, aParams);
			SqlClauseBuilder.AppendGroupBy(sqlBuilder, aGroups);
			SqlClauseBuilder.AppendOrderBy(sqlBuilder, aSorts);
			sqlBuilder.Append($@";");

			DbCommand ret = new System.Data.SQLite.SQLiteCommand();
			ret.Connection = aConn;
			ret.CommandText = sqlBuilder.ToString();
			// The parameters collected while building the WHERE clause are attached here. Without
			// this, placeholders in the text would have no values when the command runs.
			ret.Parameters.AddRange(aParams.ToArray());

			return ret;
		}
	}
}
