/*
 * Builds a parameterised SQLite INSERT statement for the senior goods card slogan table and hands
 * it back as an unexecuted command bound to a caller-supplied connection. Column names come from
 * the constants on JW_SeniorGoodsCardSlogan, and each value slot is a positional placeholder named
 * @p0 to @p55. The class is partial and derives from DBasic, so other members of the data-access
 * class for this table may sit in other parts. Callers must attach parameter values, open the
 * connection and execute the command themselves.
 */
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using System.Data.Common;

using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;


namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorGoodsCardSlogan : DBasic, ISeniorGoodsCardSlogan
    {
        
        /// <summary>
        /// NoInlining keeps this method as its own frame, so it shows up by name in stack traces
        /// and profilers rather than being folded into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // The SQL text is assembled piece by piece; the order in which columns are appended
            // fixes which placeholder each one receives.
            StringBuilder lstrSQL = new StringBuilder();
            // TableName is concatenated directly into the text, so the constant must be a valid
            // SQLite table name. Only values go through parameters.
            lstrSQL.Append("INSERT INTO " + JW_SeniorGoodsCardSlogan.TableName + "");
            // Each column name is wrapped in square brackets, which SQLite accepts as identifier
            // quoting, so names that clash with keywords still parse. This first column pairs with
            // @p0.
            lstrSQL.Append("([" + JW_SeniorGoodsCardSlogan.SeniorGoodsID + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Name + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Address + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Tel + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.HPhone + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.QQ + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Email + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.BigHead + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.BigEnd + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.SmallHeader + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.SmallEnd + "],");
            // Column position equals placeholder number: SeparatorNo is the twelfth column, so it
            // pairs with @p11.
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.SeparatorNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.KeyModeNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ShowCodeNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ShowEnNameNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ShowColorSizeNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ShowPriceNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ShowUseageNameNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ShowSpecNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ShowBarcodeNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ShowUseageTypeNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ShowKeyModeNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.LabelTitle + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.LabelNote + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.NotePosition + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.MachineCode + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.MachineAuth + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.InputDate + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Availability + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ProvideDate + "],");
            // The column mapping continues, so T1 is the thirty-first column and pairs with @p30.
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.T1 + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.T2 + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.T3 + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Remark + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ProvideID + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.OperationTypeID + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ProofTypeID + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ProofNo + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.StandingTime + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.patternName + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.patternID + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.patternMaking + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Pic + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.PrintSizeID + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.PrintTypeID + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ProductTypeID + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.GradeArea + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ProducingArea + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.IDCardMakeDate + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.TokenName + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.UniqueCode + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Remark1 + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Remark2 + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.Remark3 + "],");
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ProcessingFee + "],");
            // ProcessingFeeID is the fifty-sixth and last column and closes the column list.
            // Adding or removing a column here requires the same change to the placeholder list
            // below, or the counts will no longer match.
            lstrSQL.Append("[" + JW_SeniorGoodsCardSlogan.ProcessingFeeID + "])");
            // The VALUES list follows the closing parenthesis with no space between them, and
            // SQLite still parses this.
            lstrSQL.Append("VALUES (");
            // There are 56 placeholders, @p0 through @p55, matching the 56 columns one for one. A
            // caller binding values must use these exact names in column order, for example @p0
            // for SeniorGoodsID.
            lstrSQL.Append("@p0,");
            lstrSQL.Append("@p1,");
            lstrSQL.Append("@p2,");
            lstrSQL.Append("@p3,");
            lstrSQL.Append("@p4,");
            lstrSQL.Append("@p5,");
            lstrSQL.Append("@p6,");
            lstrSQL.Append("@p7,");
            lstrSQL.Append("@p8,");
            lstrSQL.Append("@p9,");
            lstrSQL.Append("@p10,");
            lstrSQL.Append("@p11,");
            lstrSQL.Append("@p12,");
            lstrSQL.Append("@p13,");
            lstrSQL.Append("@p14,");
            lstrSQL.Append("@p15,");
            lstrSQL.Append("@p16,");
            lstrSQL.Append("@p17,");
            lstrSQL.Append("@p18,");
            lstrSQL.Append("@p19,");
            lstrSQL.Append("@p20,");
            lstrSQL.Append("@p21,");
            lstrSQL.Append("@p22,");
            lstrSQL.Append("@p23,");
            lstrSQL.Append("@p24,");
            lstrSQL.Append("@p25,");
            lstrSQL.Append("@p26,");
            lstrSQL.Append("@p27,");
            lstrSQL.Append("@p28,");
            lstrSQL.Append("@p29,");
            lstrSQL.Append("@p30,");
            lstrSQL.Append("@p31,");
            lstrSQL.Append("@p32,");
            lstrSQL.Append("@p33,");
            lstrSQL.Append("@p34,");
            lstrSQL.Append("@p35,");
            lstrSQL.Append("@p36,");
            lstrSQL.Append("@p37,");
            lstrSQL.Append("@p38,");
            lstrSQL.Append("@p39,");
            lstrSQL.Append("@p40,");
            lstrSQL.Append("@p41,");
            lstrSQL.Append("@p42,");
            lstrSQL.Append("@p43,");
            lstrSQL.Append("@p44,");
            lstrSQL.Append("@p45,");
            lstrSQL.Append("@p46,");
            lstrSQL.Append("@p47,");
            lstrSQL.Append("@p48,");
            lstrSQL.Append("@p49,");
            lstrSQL.Append("@p50,");
            lstrSQL.Append("@p51,");
            lstrSQL.Append("@p52,");
            lstrSQL.Append("@p53,");
            lstrSQL.Append("@p54,");
            // @p55 pairs with ProcessingFeeID and closes the VALUES list.
            lstrSQL.Append("@p55)");
            // The command is created as a SQLiteCommand but returned as the general DbCommand
            // type, so callers can add parameters through the provider-neutral API.
            DbCommand aCommand = new SQLiteCommand();
            // The connection is only attached here; it is not opened and no transaction is set, so
            // both are left to the caller.
            aCommand.Connection = aConn;
            aCommand.CommandText = lstrSQL.ToString();
            // The command has no parameters yet. Every @p placeholder must be given a value before
            // the command is executed.
            return aCommand;
        } 
    }
}
