/*
 * Builds, without running it, a SQLite command that copies a row of the lists table into a
 * companion table whose name is the lists table name plus "_Delete". The SQL is an INSERT ...
 * SELECT over the same 101 columns in the same order, filtered on the UUID column by aSUUID. The
 * method fills a StringBuilder with the SQL and a list with SQLiteParameter objects, then puts
 * both on a new command bound to the caller's connection. The caller gets the command back and
 * must open the connection, execute the command and dispose of it.
 */
using System.Collections.Generic;
using System.Text;
using Editor.DalInterface;
using System.Data.SQLite;
using Editor.Domain.EditorDB;
using Pro.Common;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
#pragma warning disable IDE0060 // 删除未使用的参数

namespace Editor.DalSQLite.EditorDB
{
    public partial class DLists : DBasic, ILists, Editor.DalInterface.Basic.IBasic
    {
        /// <summary>
        /// The runtime never inlines this method, so it always shows up as its own frame in stack
        /// traces and profiles. Of the arguments, only aConn and aSUUID shape the SQL text. The
        /// other values go only into the parameter objects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.Common.DbCommand GetDeleteReAddCommand(System.Data.Common.DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            // The SQL is built from many small fragments. Each fragment ends in a space or in ",
            // ", so the pieces stay separate tokens once joined; for example "_Delete " followed
            // by "(" gives "_Delete (".
            StringBuilder vSqlBuild = new StringBuilder();
            // Parameters are collected here first and attached to the command in a single AddRange
            // call after the command is created.
            List<SQLiteParameter> vPNms = new List<SQLiteParameter>();

            // The target table's name comes from the lists table name. If TableName were T, the
            // statement would start "Insert Into T_Delete ".
            vSqlBuild.Append("Insert Into " + Editor.Domain.EditorDB.JW_Lists.TableName + "_Delete ");
            // The target column list has no type or default clauses. Any column of the _Delete
            // table that is missing from this list gets that table's own default.
            vSqlBuild.Append("(");
            // Each column name is written in square brackets, which SQLite accepts as quoted
            // identifiers. Every entry but the last ends in ", ".
            vSqlBuild.Append("  [UUID], ");
            vSqlBuild.Append("  [PlanUUID], ");
            vSqlBuild.Append("  [PlanID], ");
            vSqlBuild.Append("  [GroupUUID], ");
            vSqlBuild.Append("  [GroupID], ");
            vSqlBuild.Append("  [ListID], ");
            vSqlBuild.Append("  [ListCode], ");
            vSqlBuild.Append("  [ListHint], ");
            vSqlBuild.Append("  [ListCut], ");
            vSqlBuild.Append("  [ListSortNo], ");
            vSqlBuild.Append("  [ListCount], ");
            vSqlBuild.Append("  [ListLen], ");
            vSqlBuild.Append("  [ListUnit], ");
            vSqlBuild.Append("  [ListTakeCountFmt], ");
            vSqlBuild.Append("  [ListPriceGZ], ");
            vSqlBuild.Append("  [ListPriceGL], ");
            vSqlBuild.Append("  [ListPriceZG], ");
            vSqlBuild.Append("  [ListPriceZL], ");
            vSqlBuild.Append("  [ListPriceClpGL], ");
            vSqlBuild.Append("  [ListPriceClpZL], ");
            vSqlBuild.Append("  [ListPriceMetGG], ");
            vSqlBuild.Append("  [ListPriceMetGL], ");
            vSqlBuild.Append("  [ListPriceMetZG], ");
            vSqlBuild.Append("  [ListPriceMetZL], ");
            vSqlBuild.Append("  [ListPriceEngGG], ");
            vSqlBuild.Append("  [ListPriceEngGL], ");
            vSqlBuild.Append("  [ListPriceEngZG], ");
            vSqlBuild.Append("  [ListPriceEngZL], ");
            vSqlBuild.Append("  [ListPriceElecGG], ");
            vSqlBuild.Append("  [ListPriceElecGL], ");
            vSqlBuild.Append("  [ListPriceElecZG], ");
            vSqlBuild.Append("  [ListPriceElecZL], ");
            vSqlBuild.Append("  [ListPriceMeasGG], ");
            vSqlBuild.Append("  [ListPriceMeasGL], ");
            vSqlBuild.Append("  [ListPriceMeasZG], ");
            vSqlBuild.Append("  [ListPriceMeasZL], ");
            vSqlBuild.Append("  [ListWMLimit], ");
            vSqlBuild.Append("  [ListTakeRate], ");
            vSqlBuild.Append("  [ListTakeFmt], ");
            vSqlBuild.Append("  [ListIsClp], ");
            vSqlBuild.Append("  [ListIsYZ], ");
            vSqlBuild.Append("  [ListMatCalcType], ");
            vSqlBuild.Append("  [CalcType], ");
            vSqlBuild.Append("  [LinkType], ");
            vSqlBuild.Append("  [CalcExpression], ");
            vSqlBuild.Append("  [GuiPingFW], ");
            vSqlBuild.Append("  [PeiHeBL], ");
            vSqlBuild.Append("  [ListHash], ");
            vSqlBuild.Append("  [ListCountFrml], ");
            vSqlBuild.Append("  [ListFMemo], ");
            vSqlBuild.Append("  [ListJiZhunFY], ");
            vSqlBuild.Append("  [ListJL], ");
            vSqlBuild.Append("  [ListJLDW], ");
            vSqlBuild.Append("  [ListJLJG], ");
            vSqlBuild.Append("  [ListJLHDKND], ");
            vSqlBuild.Append("  [ListJLFW], ");
            vSqlBuild.Append("  [ListJLCLXS], ");
            vSqlBuild.Append("  [ListLJRGF], ");
            vSqlBuild.Append("  [ListLJCBF], ");
            vSqlBuild.Append("  [ListLJCLF], ");
            vSqlBuild.Append("  [ListLJJXF], ");
            vSqlBuild.Append("  [ListLJJGF], ");
            vSqlBuild.Append("  [ListLJCSF], ");
            vSqlBuild.Append("  [ListLJGLF], ");
            vSqlBuild.Append("  [ListLJZHF], ");
            vSqlBuild.Append("  [ListLJZHSF], ");
            vSqlBuild.Append("  [ListFXTexts], ");
            vSqlBuild.Append("  [ListFXNames], ");
            vSqlBuild.Append("  [ListFXExprs], ");
            vSqlBuild.Append("  [ListFXValue], ");
            vSqlBuild.Append("  [ListFXCalcExprs], ");
            vSqlBuild.Append("  [ListFXValues], ");
            vSqlBuild.Append("  [ListGLJLHJ], ");
            vSqlBuild.Append("  [ListGLGCLHJ], ");
            vSqlBuild.Append("  [ListGLJSFHJ], ");
            vSqlBuild.Append("  [ListGLJXFHJ], ");
            vSqlBuild.Append("  [ListGLCSFHJ], ");
            vSqlBuild.Append("  [ListGLHJ], ");
            vSqlBuild.Append("  [ListGLHJSF], ");
            vSqlBuild.Append("  [ListGLHJRGF], ");
            vSqlBuild.Append("  [ListGLHJCLF], ");
            vSqlBuild.Append("  [ListGLHJJXF], ");
            vSqlBuild.Append("  [ListGLHJJGF], ");
            vSqlBuild.Append("  [ListGLGLF], ");
            vSqlBuild.Append("  [ListGLCS1], ");
            vSqlBuild.Append("  [ListGLCS2], ");
            vSqlBuild.Append("  [ListTaxRate1], ");
            vSqlBuild.Append("  [ListTaxRate2], ");
            vSqlBuild.Append("  [ListJZJE], ");
            vSqlBuild.Append("  [ListJZRG], ");
            vSqlBuild.Append("  [ListJZCL], ");
            vSqlBuild.Append("  [ListJZJX], ");
            vSqlBuild.Append("  [ListJZJG], ");
            vSqlBuild.Append("  [ListJZCS], ");
            vSqlBuild.Append("  [ListJZGL], ");
            vSqlBuild.Append("  [ListFXTotal], ");
            vSqlBuild.Append("  [ListFXWages], ");
            vSqlBuild.Append("  [ListFXMaterial], ");
            vSqlBuild.Append("  [ListFXMachines], ");
            vSqlBuild.Append("  [ListFXManage], ");
            // This is the last target column, so it has no trailing comma. A comma here would make
            // the ") " that follows a syntax error.
            vSqlBuild.Append("  [ListFXOther] ");
            vSqlBuild.Append(") ");
            // SQLite matches INSERT ... SELECT columns by position, not by name. This select list
            // must therefore repeat the target list exactly, in the same order. If a column is
            // added to only one list, the counts differ and the statement fails. If the two lists
            // are in different orders, values are written into the wrong columns without any
            // error.
            vSqlBuild.Append("Select ");
            // Every source column is copied as it is, UUID included. The copied row keeps the same
            // UUID it had in the lists table.
            vSqlBuild.Append("  [UUID], ");
            vSqlBuild.Append("  [PlanUUID], ");
            vSqlBuild.Append("  [PlanID], ");
            vSqlBuild.Append("  [GroupUUID], ");
            vSqlBuild.Append("  [GroupID], ");
            vSqlBuild.Append("  [ListID], ");
            vSqlBuild.Append("  [ListCode], ");
            vSqlBuild.Append("  [ListHint], ");
            vSqlBuild.Append("  [ListCut], ");
            vSqlBuild.Append("  [ListSortNo], ");
            vSqlBuild.Append("  [ListCount], ");
            vSqlBuild.Append("  [ListLen], ");
            vSqlBuild.Append("  [ListUnit], ");
            vSqlBuild.Append("  [ListTakeCountFmt], ");
            vSqlBuild.Append("  [ListPriceGZ], ");
            vSqlBuild.Append("  [ListPriceGL], ");
            vSqlBuild.Append("  [ListPriceZG], ");
            vSqlBuild.Append("  [ListPriceZL], ");
            vSqlBuild.Append("  [ListPriceClpGL], ");
            vSqlBuild.Append("  [ListPriceClpZL], ");
            vSqlBuild.Append("  [ListPriceMetGG], ");
            vSqlBuild.Append("  [ListPriceMetGL], ");
            vSqlBuild.Append("  [ListPriceMetZG], ");
            vSqlBuild.Append("  [ListPriceMetZL], ");
            vSqlBuild.Append("  [ListPriceEngGG], ");
            vSqlBuild.Append("  [ListPriceEngGL], ");
            vSqlBuild.Append("  [ListPriceEngZG], ");
            vSqlBuild.Append("  [ListPriceEngZL], ");
            vSqlBuild.Append("  [ListPriceElecGG], ");
            vSqlBuild.Append("  [ListPriceElecGL], ");
            vSqlBuild.Append("  [ListPriceElecZG], ");
            vSqlBuild.Append("  [ListPriceElecZL], ");
            vSqlBuild.Append("  [ListPriceMeasGG], ");
            vSqlBuild.Append("  [ListPriceMeasGL], ");
            vSqlBuild.Append("  [ListPriceMeasZG], ");
            vSqlBuild.Append("  [ListPriceMeasZL], ");
            vSqlBuild.Append("  [ListWMLimit], ");
            vSqlBuild.Append("  [ListTakeRate], ");
            vSqlBuild.Append("  [ListTakeFmt], ");
            vSqlBuild.Append("  [ListIsClp], ");
            vSqlBuild.Append("  [ListIsYZ], ");
            vSqlBuild.Append("  [ListMatCalcType], ");
            vSqlBuild.Append("  [CalcType], ");
            vSqlBuild.Append("  [LinkType], ");
            vSqlBuild.Append("  [CalcExpression], ");
            vSqlBuild.Append("  [GuiPingFW], ");
            vSqlBuild.Append("  [PeiHeBL], ");
            vSqlBuild.Append("  [ListHash], ");
            vSqlBuild.Append("  [ListCountFrml], ");
            vSqlBuild.Append("  [ListFMemo], ");
            vSqlBuild.Append("  [ListJiZhunFY], ");
            vSqlBuild.Append("  [ListJL], ");
            vSqlBuild.Append("  [ListJLDW], ");
            vSqlBuild.Append("  [ListJLJG], ");
            vSqlBuild.Append("  [ListJLHDKND], ");
            vSqlBuild.Append("  [ListJLFW], ");
            vSqlBuild.Append("  [ListJLCLXS], ");
            vSqlBuild.Append("  [ListLJRGF], ");
            vSqlBuild.Append("  [ListLJCBF], ");
            vSqlBuild.Append("  [ListLJCLF], ");
            vSqlBuild.Append("  [ListLJJXF], ");
            vSqlBuild.Append("  [ListLJJGF], ");
            vSqlBuild.Append("  [ListLJCSF], ");
            vSqlBuild.Append("  [ListLJGLF], ");
            vSqlBuild.Append("  [ListLJZHF], ");
            vSqlBuild.Append("  [ListLJZHSF], ");
            vSqlBuild.Append("  [ListFXTexts], ");
            vSqlBuild.Append("  [ListFXNames], ");
            vSqlBuild.Append("  [ListFXExprs], ");
            vSqlBuild.Append("  [ListFXValue], ");
            vSqlBuild.Append("  [ListFXCalcExprs], ");
            vSqlBuild.Append("  [ListFXValues], ");
            vSqlBuild.Append("  [ListGLJLHJ], ");
            vSqlBuild.Append("  [ListGLGCLHJ], ");
            vSqlBuild.Append("  [ListGLJSFHJ], ");
            vSqlBuild.Append("  [ListGLJXFHJ], ");
            vSqlBuild.Append("  [ListGLCSFHJ], ");
            vSqlBuild.Append("  [ListGLHJ], ");
            vSqlBuild.Append("  [ListGLHJSF], ");
            vSqlBuild.Append("  [ListGLHJRGF], ");
            vSqlBuild.Append("  [ListGLHJCLF], ");
            vSqlBuild.Append("  [ListGLHJJXF], ");
            vSqlBuild.Append("  [ListGLHJJGF], ");
            vSqlBuild.Append("  [ListGLGLF], ");
            vSqlBuild.Append("  [ListGLCS1], ");
            vSqlBuild.Append("  [ListGLCS2], ");
            vSqlBuild.Append("  [ListTaxRate1], ");
            vSqlBuild.Append("  [ListTaxRate2], ");
            vSqlBuild.Append("  [ListJZJE], ");
            vSqlBuild.Append("  [ListJZRG], ");
            vSqlBuild.Append("  [ListJZCL], ");
            vSqlBuild.Append("  [ListJZJX], ");
            vSqlBuild.Append("  [ListJZJG], ");
            vSqlBuild.Append("  [ListJZCS], ");
            vSqlBuild.Append("  [ListJZGL], ");
            vSqlBuild.Append("  [ListFXTotal], ");
            vSqlBuild.Append("  [ListFXWages], ");
            vSqlBuild.Append("  [ListFXMaterial], ");
            vSqlBuild.Append("  [ListFXMachines], ");
            vSqlBuild.Append("  [ListFXManage], ");
            // This is the last selected column, with no trailing comma, because the FROM clause
            // comes right after it.
            vSqlBuild.Append("  [ListFXOther] ");
            // The source row is chosen by writing aSUUID into the SQL as decimal text, not as a
            // parameter. With aSUUID = 42, the tail reads "From T Where T.[UUID]=42". A negative
            // value such as -5 gives "[UUID]=-5", which SQLite reads as a unary minus. If no row
            // matches, zero rows are copied and the statement raises no error. If several rows
            // match, all of them are copied.
            vSqlBuild.Append("From " + Editor.Domain.EditorDB.JW_Lists.TableName + " Where " + Editor.Domain.EditorDB.JW_Lists.TableName + ".[UUID]=" + aSUUID.ToString());
            // The semicolon ends the only statement in the command text.
            vSqlBuild.Append(";");

            vPNms.Add(new SQLiteParameter { ParameterName = "ListCode", Value = aUUID });
            vPNms.Add(new SQLiteParameter { ParameterName = "ListCount", Value = 0L });
            vPNms.Add(new SQLiteParameter { ParameterName = "PlanUUID", Value = aPlanUUID });
            vPNms.Add(new SQLiteParameter { ParameterName = "PlanID", Value = aPlanID });
            vPNms.Add(new SQLiteParameter { ParameterName = "GroupUUID", Value = aGroupUUID });
            vPNms.Add(new SQLiteParameter { ParameterName = "GroupID", Value = aGroupID });
            vPNms.Add(new SQLiteParameter { ParameterName = "MatCalcType", Value = 1 });
            vPNms.Add(new SQLiteParameter { ParameterName = "CalcType", Value = 1 });
            vPNms.Add(new SQLiteParameter { ParameterName = "ListCreateTime", Value = MyTools.CurrentDateTime() });

            // A SQLite command is created but held as the provider-neutral DbCommand type. Callers
            // can therefore work with it through System.Data.Common alone.
            System.Data.Common.DbCommand vCmd = new System.Data.SQLite.SQLiteCommand();
            // The connection is only attached here, not opened. It must be open when the caller
            // executes the command. No transaction is assigned, so the insert runs in whatever
            // transaction the caller sets on the command or the connection.
            vCmd.Connection = aConn;
            // The command text is fixed at this point. Later changes to the builder would not
            // reach the command.
            vCmd.CommandText = vSqlBuild.ToString();
            // The parameter objects are attached all at once in the order they were added.
            vCmd.Parameters.AddRange(vPNms.ToArray());
            // The command is returned without being executed. The caller owns it and is
            // responsible for running it, for example with ExecuteNonQuery, and for disposing of
            // it afterwards.
            return vCmd;
        }
    }
}
