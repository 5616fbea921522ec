/*
 * Builds, but does not run, a SQLite command that copies the short sublink rows of one plan into
 * the same table under new plan, group and row keys, using a single INSERT ... SELECT. The key,
 * plan, group and mark columns of each new row come from bound parameters. The link,
 * mark-statement, row, order and remark columns are copied unchanged from the matching source
 * rows. The caller receives the command and decides when to execute it on the connection it passed
 * in.
 */
using Editor.DalInterface.EditorDB;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DPCShortSublinks : Basic.DBasic, IPCShortSublinks
	{
		#region DML
		/// <summary>
		/// aSUUID selects the source rows, and the other arguments supply the new row's keys. The
		/// returned command inserts one new row per source row whose PlanUUID equals aSUUID. A
		/// source plan with three sublinks yields three inserted rows, and a plan with none inserts
		/// nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCommand GetDeleteReAddCommand(System.Data.Common.DbConnection aConn, Int64 aSUUID, Int64 aPlanUUID, Int64 aPlanID, Int64 aGroupUUID, Int64 aGroupID, Int64 aUUID) {
			// The command starts without a connection or text, and both are assigned only at the
			// end, after the statement and parameter list are complete.
			DbCommand lCmd = new System.Data.SQLite.SQLiteCommand();
			System.Text.StringBuilder lSb = new System.Text.StringBuilder();
			List<System.Data.SQLite.SQLiteParameter> lParameterList = new List<System.Data.SQLite.SQLiteParameter>();
			// The column list here and the select list below must keep the same order and count,
			// because INSERT ... SELECT pairs them by position, not by name. Adding a column means
			// adding it in both places and, if it is set rather than copied, adding a parameter
			// too.
			lSb.Append("Insert Into [" + Domain.EditorDB.JW_PCShortSublinks.TableName + "] ");
			lSb.Append("([" + Domain.EditorDB.JW_PCShortSublinks.UUID + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.ModifiedMark + "],");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.PlanUUID + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.PlanID + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.GroupUUID + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.GroupID + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.TableMark + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.CacheMark + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.LinkNTF + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.LinkSeq + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.LinkType + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.MarkNTF + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.MarkSeq + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.MarkStatement + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.MarkType + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.ARowIID + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.ARowIntroID + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.ARowIntroTypeID + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.ARowDispId + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.AOrder + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.Remark + "], ");
			lSb.Append("[" + Domain.EditorDB.JW_PCShortSublinks.ModifiedDateTime + "]) ");
			// The first eight values and the last one are parameters bound further down. The
			// aliases on the first two do not change which column they fill.
			lSb.Append("Select ");
			lSb.Append("@" + Domain.EditorDB.JW_PCShortSublinks.UUID + " as " + Domain.EditorDB.JW_PCShortSublinks.UUID + ", ");
			lSb.Append("@" + Domain.EditorDB.JW_PCShortSublinks.ModifiedMark + " AS " + Domain.EditorDB.JW_PCShortSublinks.ModifiedMark + ",");
			lSb.Append("@" + Domain.EditorDB.JW_PCShortSublinks.PlanUUID + " , ");
			lSb.Append("@" + Domain.EditorDB.JW_PCShortSublinks.PlanID + " , ");
			lSb.Append("@" + Domain.EditorDB.JW_PCShortSublinks.GroupUUID + " , ");
			lSb.Append("@" + Domain.EditorDB.JW_PCShortSublinks.GroupID + " , ");
			lSb.Append("@" + Domain.EditorDB.JW_PCShortSublinks.TableMark + " , ");
			lSb.Append("@" + Domain.EditorDB.JW_PCShortSublinks.CacheMark + " , ");
			// Columns qualified with the table name are taken as they stand from each source row
			// matched by the WHERE clause.
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.LinkNTF + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.LinkSeq + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.LinkType + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.MarkNTF + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.MarkSeq + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.MarkStatement + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.MarkType + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.ARowIID + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.ARowIntroID + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.ARowIntroTypeID + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.ARowDispId + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.AOrder + "] , ");
			lSb.Append(Domain.EditorDB.JW_PCShortSublinks.TableName + ".[" + Domain.EditorDB.JW_PCShortSublinks.Remark + "] , ");
			lSb.Append("@" + Domain.EditorDB.JW_PCShortSublinks.ModifiedDateTime + " ");
			// The source plan key is written into the SQL text as a number instead of being bound
			// as a parameter. For aSUUID = 42 the clause ends in PlanUUID] = 42.
			lSb.Append("from ([" + Domain.EditorDB.JW_PCShortSublinks.TableName + "]) Where [" + Domain.EditorDB.JW_PCShortSublinks.TableName + "].[" + Domain.EditorDB.JW_PCShortSublinks.PlanUUID + "] = " + aSUUID.ToString());
			lSb.Append(";");
			// The parameter is bound once for the whole statement, so every selected row receives
			// the same aUUID value.
			lParameterList.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = Domain.EditorDB.JW_PCShortSublinks.UUID, Value = aUUID });
			// New rows start with ModifiedMark as the 64-bit value 0, while TableMark and
			// CacheMark below are bound as the Int32 value 1.
			lParameterList.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = Domain.EditorDB.JW_PCShortSublinks.ModifiedMark, Value = 0L });
			lParameterList.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = Domain.EditorDB.JW_PCShortSublinks.PlanUUID, Value = aPlanUUID });
			lParameterList.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = Domain.EditorDB.JW_PCShortSublinks.PlanID, Value = aPlanID });
			lParameterList.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = Domain.EditorDB.JW_PCShortSublinks.GroupUUID, Value = aGroupUUID });
			lParameterList.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = Domain.EditorDB.JW_PCShortSublinks.GroupID, Value = aGroupID });
			lParameterList.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = Domain.EditorDB.JW_PCShortSublinks.TableMark, Value = 1 });
			lParameterList.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = Domain.EditorDB.JW_PCShortSublinks.CacheMark, Value = 1 });
			// The timestamp is taken once, when the command is built rather than when it runs, so
			// all inserted rows share it.
			lParameterList.Add(new System.Data.SQLite.SQLiteParameter { ParameterName = Domain.EditorDB.JW_PCShortSublinks.ModifiedDateTime, Value = Pro.Common.MyTools.CurrentDateTime() });

			// The command gets the caller's connection but no transaction, so opening the
			// connection and executing the command are left to the caller.
			lCmd.Connection = aConn;
			lCmd.CommandText = lSb.ToString();
			lCmd.Parameters.AddRange(lParameterList.ToArray());
			return lCmd;
		}
		#endregion



	}

}
