/*
 * Builds a parameterized SQLite REPLACE INTO statement for the JW_SeniorDetail table and returns
 * it as an unexecuted command on the caller's connection. The column list and the VALUES list are
 * built from the same field-name constants in the same order, so the Nth placeholder fills the Nth
 * column. No parameter objects are created here, so the caller must add one value for each
 * placeholder, set any transaction, open the connection and run the command. Under SQLite's
 * REPLACE, a row that breaks a unique or primary key constraint is deleted and the new row is
 * inserted in its place.
 */
using System.Data.Common;
using System.Text;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorDetail : DBasic, ISeniorDetail
    {
    /// <summary>
    /// The JIT will never inline this method, so it always keeps its own stack frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DbCommand GetReplaceCommand(DbConnection aConn)
{
	// The statement is built in one buffer. It holds the column list first, then the VALUES list,
	// and is turned into a string only at the end.
	StringBuilder StrB=new StringBuilder();
	// The table name comes from a constant and is joined straight into the SQL text, so it must be
	// a valid SQLite identifier.
	StrB.Append("REPLACE INTO "+Editor.Domain.EditorDB.JW_SeniorDetail.TableName+" (");
	// The first column gets a leading space and no comma, and each later column is preceded by ",
	// ". This keeps the list free of a stray leading or trailing comma.
	StrB.Append(" "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SeniorID+"");
	// The statement holds 48 columns. Adding, removing or moving one here needs the same change in
	// the VALUES list below, or values will land in the wrong columns.
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_KSRQ+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_JSRQ+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_DQZT+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SZDR_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SZDR_MC+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XWZS_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XWZS_MC+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XGBK_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XGBK_MC+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_ZWZC_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_ZWZC_MC+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XLYJ_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XLYJ_MC+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_RZLX_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_RZLX_MC+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_JRLX_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_JRLX_MC+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_WBSBZ_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_WBSBZ_MC+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_WBZKBZ_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_WBZKBZ_MC+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_PD_ID+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_PDZT+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_MXDZT+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_TDRS+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_TZRS+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SPY+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BZ+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKR+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKRQ+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKJE+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKSJ_KF+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKSJ_LF+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKSJ_CZ+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKSJ_GJ+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SFYBGX+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BGGXR+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BGGXRQ+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BGGXLB+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BGGXSM+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SFXBPY+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_ZHPYLX+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XBJGLXR+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_LXR_LXDZ+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_JZ_ZB+"");
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_LY_TIME+"");
	// This is the last column, so it has no trailing comma before the list is closed.
	StrB.Append(", "+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_RY_TIME+"");
	// This closes the column list and opens the VALUES list. The SQL text reads "... )VALUES (
	// @...", which SQLite parses without trouble.
	StrB.Append(" )VALUES (");
	// Each placeholder is "@" followed by the field constant. For example, a constant holding X
	// gives the column X and the placeholder @X, so the caller must name the matching parameter
	// with that exact text.
	StrB.Append(" @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SeniorID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_KSRQ+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_JSRQ+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_DQZT+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SZDR_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SZDR_MC+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XWZS_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XWZS_MC+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XGBK_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XGBK_MC+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_ZWZC_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_ZWZC_MC+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XLYJ_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XLYJ_MC+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_RZLX_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_RZLX_MC+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_JRLX_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_JRLX_MC+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_WBSBZ_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_WBSBZ_MC+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_WBZKBZ_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_WBZKBZ_MC+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_PD_ID+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_PDZT+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_MXDZT+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_TDRS+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_TZRS+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SPY+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BZ+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKR+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKRQ+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKJE+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKSJ_KF+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKSJ_LF+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKSJ_CZ+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_FKSJ_GJ+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SFYBGX+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BGGXR+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BGGXRQ+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BGGXLB+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_BGGXSM+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_SFXBPY+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_ZHPYLX+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_XBJGLXR+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_LXR_LXDZ+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_JZ_ZB+"");
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_LY_TIME+"");
	// This is the 48th placeholder, and it pairs with the last column in the list above.
	StrB.Append(", @"+Editor.Domain.EditorDB.JW_SeniorDetail.Fld_RY_TIME+"");
	StrB.Append(" )");
	// The object is a System.Data.SQLite command, but it is typed as DbCommand so callers can work
	// with it through the generic ADO.NET API.
	DbCommand oSQLC=new System.Data.SQLite.SQLiteCommand();
	// The command is bound to the connection the caller passed in, and this method does not open
	// that connection.
	oSQLC.Connection=aConn;
	// The text is set once here, so a caller can reuse the command for many rows by changing only
	// the parameter values.
	oSQLC.CommandText=StrB.ToString();
	// The caller owns the returned command, which has no parameters and has not run yet.
	return oSQLC;
}
}
}
