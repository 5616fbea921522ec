/*
 * Builds the SQL text for inserting one row into the JW_SeniorBooking table and wraps it in a
 * SQLite command that is bound to the caller's connection. The statement names all 47 columns and
 * gives each a matching named placeholder. No parameter objects are attached here, so the caller
 * adds them under those names, fills in values and executes the command, and can reuse it for each
 * row of a batch.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Pro.Common;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    ///     数据访问：预约单元
    /// </summary>
    public partial class DSeniorBooking : DBasic, ISeniorBooking, IBasic
    {
        #region 数据服务

        #region 数据库命令

        /// <summary>
        ///     创建一个可以预编译的Insert命令对象(用于批量插入数据)
        /// </summary>
        /// <param name="aConn">链接对象</param>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // A StringBuilder gathers the fragments, one line per column, so a column can be added
            // or removed by editing a single line in each list.
            var lvSqlStr = new StringBuilder();
            // The table name comes from the domain type's constant, so the statement follows any
            // change to it. No space is needed before the opening parenthesis.
            lvSqlStr.Append(@"INSERT INTO " + JW_SeniorBooking.TableName + @"(");
            // Column list: the n-th name here receives the value of the n-th placeholder in the
            // VALUES list. Both lists must stay in the same order and hold the same count. Any
            // column that is left out gets the table's default.
            lvSqlStr.Append(@"F_TBID,");
            lvSqlStr.Append(@"F_ID,");
            lvSqlStr.Append(@"F_SBID,");
            lvSqlStr.Append(@"F_Title,");
            lvSqlStr.Append(@"F_DataPath,");
            lvSqlStr.Append(@"F_CopyType,");
            lvSqlStr.Append(@"F_CopyMark,");
            lvSqlStr.Append(@"F_SourceProgram,");
            lvSqlStr.Append(@"F_Abstract,");
            lvSqlStr.Append(@"F_TapeNo,");
            lvSqlStr.Append(@"F_SoundLoc,");
            lvSqlStr.Append(@"F_MaterialOriginType,");
            lvSqlStr.Append(@"F_Orderer,");
            lvSqlStr.Append(@"F_OrdererID,");
            lvSqlStr.Append(@"F_OrdererName,");
            lvSqlStr.Append(@"F_ToBeConfirmers,");
            lvSqlStr.Append(@"F_Creator,");
            lvSqlStr.Append(@"F_CreatorID,");
            lvSqlStr.Append(@"F_CreatorName,");
            lvSqlStr.Append(@"F_EditorRoom,");
            lvSqlStr.Append(@"F_MemberA,");
            lvSqlStr.Append(@"F_MemberA_ID,");
            lvSqlStr.Append(@"F_MemberA_Name,");
            lvSqlStr.Append(@"F_MemberB,");
            lvSqlStr.Append(@"F_MemberB_ID,");
            lvSqlStr.Append(@"F_MemberB_Name,");
            lvSqlStr.Append(@"F_RecordTime,");
            lvSqlStr.Append(@"F_CCDSTime,");
            lvSqlStr.Append(@"F_ActualLen,");
            lvSqlStr.Append(@"F_PlanLen,");
            lvSqlStr.Append(@"F_SetupTime,");
            lvSqlStr.Append(@"F_EndTime,");
            lvSqlStr.Append(@"F_EndTimeAll,");
            lvSqlStr.Append(@"F_State,");
            lvSqlStr.Append(@"F_BookType,");
            lvSqlStr.Append(@"F_Range,");
            lvSqlStr.Append(@"F_RangeDepName,");
            lvSqlStr.Append(@"F_RemarkC,");
            lvSqlStr.Append(@"F_RemarkR,");
            lvSqlStr.Append(@"F_AreaType,");
            lvSqlStr.Append(@"F_PaperId,");
            lvSqlStr.Append(@"F_Price,");
            lvSqlStr.Append(@"F_PreviewerId,");
            lvSqlStr.Append(@"F_PreviewerName,");
            lvSqlStr.Append(@"F_PreviewerTime,");
            lvSqlStr.Append(@"F_HDPreTreat,");
            // The last column closes the list with a parenthesis instead of a comma. A trailing
            // comma here would make the SQL invalid.
            lvSqlStr.Append(@"F_m_DataURL)");
            // The text comes out as ")VALUES(" with no spaces. SQLite still parses it, because
            // parentheses are separate tokens.
            lvSqlStr.Append(@"VALUES");
            // Placeholders use SQLite's ":name" form. Each name matches its column name, so a
            // parameter added under the column's name binds to the right slot. For example, a
            // parameter named ":F_Title" fills the F_Title column.
            lvSqlStr.Append(@"(:F_TBID,");
            lvSqlStr.Append(@":F_ID,");
            lvSqlStr.Append(@":F_SBID,");
            lvSqlStr.Append(@":F_Title,");
            lvSqlStr.Append(@":F_DataPath,");
            lvSqlStr.Append(@":F_CopyType,");
            lvSqlStr.Append(@":F_CopyMark,");
            lvSqlStr.Append(@":F_SourceProgram,");
            lvSqlStr.Append(@":F_Abstract,");
            lvSqlStr.Append(@":F_TapeNo,");
            lvSqlStr.Append(@":F_SoundLoc,");
            lvSqlStr.Append(@":F_MaterialOriginType,");
            lvSqlStr.Append(@":F_Orderer,");
            lvSqlStr.Append(@":F_OrdererID,");
            lvSqlStr.Append(@":F_OrdererName,");
            lvSqlStr.Append(@":F_ToBeConfirmers,");
            lvSqlStr.Append(@":F_Creator,");
            lvSqlStr.Append(@":F_CreatorID,");
            lvSqlStr.Append(@":F_CreatorName,");
            lvSqlStr.Append(@":F_EditorRoom,");
            lvSqlStr.Append(@":F_MemberA,");
            lvSqlStr.Append(@":F_MemberA_ID,");
            lvSqlStr.Append(@":F_MemberA_Name,");
            lvSqlStr.Append(@":F_MemberB,");
            lvSqlStr.Append(@":F_MemberB_ID,");
            lvSqlStr.Append(@":F_MemberB_Name,");
            lvSqlStr.Append(@":F_RecordTime,");
            lvSqlStr.Append(@":F_CCDSTime,");
            lvSqlStr.Append(@":F_ActualLen,");
            lvSqlStr.Append(@":F_PlanLen,");
            lvSqlStr.Append(@":F_SetupTime,");
            lvSqlStr.Append(@":F_EndTime,");
            lvSqlStr.Append(@":F_EndTimeAll,");
            lvSqlStr.Append(@":F_State,");
            lvSqlStr.Append(@":F_BookType,");
            lvSqlStr.Append(@":F_Range,");
            lvSqlStr.Append(@":F_RangeDepName,");
            lvSqlStr.Append(@":F_RemarkC,");
            lvSqlStr.Append(@":F_RemarkR,");
            lvSqlStr.Append(@":F_AreaType,");
            lvSqlStr.Append(@":F_PaperId,");
            lvSqlStr.Append(@":F_Price,");
            lvSqlStr.Append(@":F_PreviewerId,");
            lvSqlStr.Append(@":F_PreviewerName,");
            lvSqlStr.Append(@":F_PreviewerTime,");
            lvSqlStr.Append(@":F_HDPreTreat,");
            // Closes the placeholder list, which ends with the same column as the column list. The
            // statement has no terminating semicolon.
            lvSqlStr.Append(@":F_m_DataURL)");
            
            // The cast throws InvalidCastException if aConn is not a SQLiteConnection. The command
            // is only created here; it does not open the connection, prepare the statement or
            // start a transaction. The caller owns the returned command.
            return new SQLiteCommand {Connection = (SQLiteConnection)aConn, CommandText = lvSqlStr.ToString()};
        }
        #endregion

        #endregion
    }
}
