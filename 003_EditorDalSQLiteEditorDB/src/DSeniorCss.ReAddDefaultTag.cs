/*
 * Builds two SQLite update commands on the JW_SeniorCss table without running them. The first
 * overwrites a target row with most columns of a source row and marks it as live in a given plan
 * and group. The second resets the tag links of rows in plan 0/0 that point at rows of plan 2/2
 * with chosen indexes. Each method returns a new command bound to the caller's connection with its
 * parameters attached. The caller executes it, and the two methods share no state.
 */
namespace Editor.DalSQLite.EditorDB
{
	using System;
	using System.Collections.Generic;
	using System.Data.SQLite;
	using System.Data.Common;
	using System.Text;
	using System.Runtime.CompilerServices;

	using Pro.Common;

	using Editor.DalInterface.EditorDB;
	using Editor.DalSQLite.Basic;
	using Editor.Domain.EditorDB;

	public partial class DSeniorCss : DBasic, ISeniorCss
	{
		/// <summary>
		/// Copies the row whose UUID is aUUID onto the row whose UUID is aSUUID. The target keeps
		/// its own UUID but takes the source's ID, SUUID and other data columns. IsDeleted, the
		/// plan and group columns, Mode, DeclarationStatus and ModifyDateTime are set from
		/// arguments or fixed values instead. For example, with aSUUID 10 and aUUID 42, row 10 gets
		/// the Selector, Note and Setting of row 42, with IsDeleted 0 and the passed plan and
		/// group.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
		{
			StringBuilder cSB = new StringBuilder();
			List<SQLiteParameter> cPS = new List<SQLiteParameter>();

			// Each copied column is a scalar subquery over the same table. If no row has UUID
			// aUUID, every subquery yields NULL and those columns become NULL.
			cSB.Append("update " + JW_SeniorCss.TableName + " set");
			cSB.Append(" [IsHidden]=(select [IsHidden] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[IsDeleted]=@IsDeleted");
			cSB.Append(",[PlanUUID]=@PlanUUID");
			cSB.Append(",[PlanID]=@PlanID");
			cSB.Append(",[GroupUUID]=@GroupUUID");
			cSB.Append(",[GroupID]=@GroupID");
			cSB.Append(",[ID]=(select [ID] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[ParentUUID]=(select [ParentUUID] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[TagUUID]=(select [TagUUID] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[TagID]=(select [TagID] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[LocalTagUUID]=(select [LocalTagUUID] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[XMLType]=(select [XMLType] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[SetUUID]=(select [SetUUID] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[Note]=(select [Note] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[Setting]=(select [Setting] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[Level]=(select [Level] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[Type]=(select [Type] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[BinUUID]=(select [BinUUID] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[Range]=(select [Range] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[Mode]=@Mode");
			cSB.Append(",[Selector]=(select [Selector] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[Property]=(select [Property] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[Declaration]=(select [Declaration] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[DeclarationStatus]=@DeclarationStatus");
			cSB.Append(",[Total]=(select [Total] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[IsAbanded]=(select [IsAbanded] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[IsModified]=(select [IsModified] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[IsModified1]=(select [IsModified1] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[IsModified2]=(select [IsModified2] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[IsModified3]=(select [IsModified3] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[CreateDateTime]=(select [CreateDateTime] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[ModifyDateTime]=@ModifyDateTime");
			cSB.Append(",[Refresh]=(select [Refresh] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[SortNO1]=(select [SortNO1] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[SortNO2]=(select [SortNO2] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[SortNO3]=(select [SortNO3] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[SortNO4]=(select [SortNO4] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[SortNO5]=(select [SortNO5] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[SortNO6]=(select [SortNO6] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[SUUID]=(select [SUUID] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");
			cSB.Append(",[Remark]=(select [Remark] from " + JW_SeniorCss.TableName + " where [UUID]=@UUID)");

			// The target UUID is written into the SQL text as a number rather than bound. If no
			// row matches it, the update changes nothing.
			cSB.Append(" where [UUID]=" + aSUUID.ToString());

			cSB.Append(";");

			// This one @UUID parameter serves every subquery above.
			cPS.Add(new SQLiteParameter() { ParameterName = "UUID", Value = aUUID });
			// A zero restores the row as not deleted.
			cPS.Add(new SQLiteParameter() { ParameterName = "IsDeleted", Value = 0L });
			cPS.Add(new SQLiteParameter() { ParameterName = "PlanUUID", Value = aPlanUUID });
			cPS.Add(new SQLiteParameter() { ParameterName = "PlanID", Value = aPlanID });
			cPS.Add(new SQLiteParameter() { ParameterName = "GroupUUID", Value = aGroupUUID });
			cPS.Add(new SQLiteParameter() { ParameterName = "GroupID", Value = aGroupID });
			// Mode and DeclarationStatus are bound as int values, while the other numeric
			// parameters are long.
			cPS.Add(new SQLiteParameter() { ParameterName = "Mode", Value = 1 });
			cPS.Add(new SQLiteParameter() { ParameterName = "DeclarationStatus", Value = 1 });
			cPS.Add(new SQLiteParameter() { ParameterName = "ModifyDateTime", Value = MyTools.CurrentDateTime() });

			DbCommand cCmd = new SQLiteCommand();
			cCmd.Connection = aConn;
			cCmd.CommandText = cSB.ToString();
			cCmd.Parameters.AddRange(cPS.ToArray());
			return cCmd;
		}

		/// <summary>
		/// Sets TagUUID and TagID to 0 on rows whose PlanUUID and PlanID are both 0, if either tag
		/// column points at a row with PlanUUID and PlanID of 2 whose Index is in aIndexs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
		{
			StringBuilder cSB = new StringBuilder();
			List<SQLiteParameter> cPS = new List<SQLiteParameter>();

			// Each index is bound to its own parameter. For example, [3, 7] becomes :Index0 and
			// :Index1, and an empty list leaves the IN list empty.
			List<string> cIndexNames = new List<string>();
			for (int i = 0; i < aIndexs.Count; i++)
			{
				cIndexNames.Add(":Index" + i);
				cPS.Add(new SQLiteParameter() { ParameterName = "Index" + i, Value = aIndexs[i] });
			}
			string cIndexList = string.Join(",", cIndexNames);

			// One match is enough: either TagUUID equals such a row's UUID, or TagID equals its
			// ID. The same parameter list appears in both subqueries, and SQLite reuses each named
			// parameter, so every index is bound only once. For example, with [3, 7], a plan-0 row
			// whose TagID equals the ID of the plan-2 row with Index 7 is reset. SQLite accepts an
			// empty IN list, which matches nothing, so an empty aIndexs updates no rows.
			cSB.Append("update " + JW_SeniorCss.TableName + " set [TagUUID]=0,[TagID]=0 where [PlanUUID]=" + 0 + " and [PlanID]=" + 0 + " and ([TagUUID]IN (SELECT [UUID] FROM " + JW_SeniorCss.TableName + " WHERE [PlanUUID]=" + 2 + " AND [PlanID]=" + 2 + " AND [Index] IN (" + cIndexList + "))" + " OR [TagID]IN (SELECT [ID] FROM " + JW_SeniorCss.TableName + " WHERE [PlanUUID]=" + 2 + " AND [PlanID]=" + 2 + " AND [Index] IN (" + cIndexList + ")))");

			cSB.Append(";");

			// Only the connection is attached, and the caller runs the command.
			DbCommand cCmd = new SQLiteCommand();
			cCmd.Connection = aConn;
			cCmd.CommandText = cSB.ToString();
			cCmd.Parameters.AddRange(cPS.ToArray());
			return cCmd;
		}
	}

}
