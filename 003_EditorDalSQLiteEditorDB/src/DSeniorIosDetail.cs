/*
 * Builds, without running it, a SQLite insert command for one row of the table named by
 * JW_SeniorIosDetail.TableName. A StringBuilder lays out the column list and then a matching list
 * of named @ placeholders. The finished text is attached to a new SQLiteCommand on the caller's
 * connection. The command comes back with no parameter objects and no transaction set, so the
 * caller supplies the values and runs it.
 */
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Data.Common;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 数据访问类:高级描述文件（ios方式）
    /// </summary>
    public partial class DSeniorIosDetail
        : DBasic, ISeniorIosDetail
    {
        #region  ExtensionMethod

        /// <summary>
        /// 获取 Command
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // The statement is built in two halves of equal length: 54 column names, then 54
            // placeholders in the same order, so the Nth column takes the Nth value.
            var strSql=new StringBuilder();
            // The table name is concatenated rather than bound, because SQL placeholders can stand
            // only for values, not for table identifiers.
            strSql.Append("insert into " + JW_SeniorIosDetail.TableName + "(");
            strSql.Append("ID,");
            strSql.Append("BorrowID,");
            strSql.Append("DocumentID,");
            strSql.Append("AccountID,");
            strSql.Append("ProxyUrl,");
            strSql.Append("ProxyAccountID,");
            strSql.Append("FileName,");
            strSql.Append("BorrowRequestType,");
            strSql.Append("PathID,");
            // SQLite matches column names without regard to case, so this lowercase name still
            // maps to the column whether the schema spells it description or Description.
            strSql.Append("description,");
            strSql.Append("Path,");
            strSql.Append("BatchNo,");
            strSql.Append("DetailNo,");
            strSql.Append("ArchiveNo,");
            strSql.Append("PrintType,");
            strSql.Append("ReelPath,");
            strSql.Append("HasReel,");
            strSql.Append("ReelBegin,");
            strSql.Append("ReelEnd,");
            strSql.Append("ReelCount,");
            strSql.Append("BigReelFlag,");
            strSql.Append("ThreeReelFlag,");
            strSql.Append("Virtual,");
            strSql.Append("TargetPathID,");
            strSql.Append("TargetPath,");
            strSql.Append("DrawReel,");
            strSql.Append("PrintReel,");
            strSql.Append("FileType,");
            strSql.Append("DrawBackup,");
            strSql.Append("DownloadDate,");
            strSql.Append("PrintDate,");
            strSql.Append("PrintFileName,");
            strSql.Append("EndDate,");
            strSql.Append("FileErrorDesc,");
            strSql.Append("ErrorDesc,");
            strSql.Append("Status,");
            strSql.Append("AddTime,");
            strSql.Append("UpdateTime,");
            strSql.Append("ArchType,");
            strSql.Append("OnlyCount,");
            strSql.Append("CorrectCount,");
            strSql.Append("SelectWay,");
            strSql.Append("TPage,");
            strSql.Append("SPage,");
            strSql.Append("SASPage,");
            strSql.Append("EASPage,");
            strSql.Append("EPage,");
            strSql.Append("SFileName,");
            strSql.Append("EFileName,");
            strSql.Append("LocalPath,");
            strSql.Append("IsRead,");
            strSql.Append("TotalPageCount,");
            strSql.Append("FileRootPath,");
            // The last column closes the list with a parenthesis instead of a comma; a new column
            // added after it must move this parenthesis, or the column count and the placeholder
            // count fall out of step and SQLite rejects the statement.
            strSql.Append("AAddPath) ");
            strSql.Append(" values (");
            // Each placeholder name repeats its column name with an @ prefix, so callers can name
            // their parameters after the columns; a parameter the caller leaves unset is bound as
            // NULL by System.Data.SQLite.
            strSql.Append("@ID,");
            strSql.Append("@BorrowID,");
            strSql.Append("@DocumentID,");
            strSql.Append("@AccountID,");
            strSql.Append("@ProxyUrl,");
            strSql.Append("@ProxyAccountID,");
            strSql.Append("@FileName,");
            strSql.Append("@BorrowRequestType,");
            strSql.Append("@PathID,");
            strSql.Append("@description,");
            strSql.Append("@Path,");
            strSql.Append("@BatchNo,");
            strSql.Append("@DetailNo,");
            strSql.Append("@ArchiveNo,");
            strSql.Append("@PrintType,");
            strSql.Append("@ReelPath,");
            strSql.Append("@HasReel,");
            strSql.Append("@ReelBegin,");
            strSql.Append("@ReelEnd,");
            strSql.Append("@ReelCount,");
            strSql.Append("@BigReelFlag,");
            strSql.Append("@ThreeReelFlag,");
            strSql.Append("@Virtual,");
            strSql.Append("@TargetPathID,");
            strSql.Append("@TargetPath,");
            strSql.Append("@DrawReel,");
            strSql.Append("@PrintReel,");
            strSql.Append("@FileType,");
            strSql.Append("@DrawBackup,");
            strSql.Append("@DownloadDate,");
            strSql.Append("@PrintDate,");
            strSql.Append("@PrintFileName,");
            strSql.Append("@EndDate,");
            strSql.Append("@FileErrorDesc,");
            strSql.Append("@ErrorDesc,");
            strSql.Append("@Status,");
            strSql.Append("@AddTime,");
            strSql.Append("@UpdateTime,");
            strSql.Append("@ArchType,");
            strSql.Append("@OnlyCount,");
            strSql.Append("@CorrectCount,");
            strSql.Append("@SelectWay,");
            strSql.Append("@TPage,");
            strSql.Append("@SPage,");
            strSql.Append("@SASPage,");
            strSql.Append("@EASPage,");
            strSql.Append("@EPage,");
            strSql.Append("@SFileName,");
            strSql.Append("@EFileName,");
            strSql.Append("@LocalPath,");
            strSql.Append("@IsRead,");
            strSql.Append("@TotalPageCount,");
            strSql.Append("@FileRootPath,");
            // This closing parenthesis ends the values list, which must keep exactly the same
            // length and order as the column list above.
            strSql.Append("@AAddPath)");

            // The concrete SQLiteCommand is returned through the provider-neutral DbCommand type,
            // so callers use the base Parameters and Execute members.
            DbCommand cmd = new SQLiteCommand();
            // The connection is only assigned here, not opened; it must be open before the command
            // executes, and the caller owns both the connection and the returned command,
            // including disposing them.
            cmd.Connection = aConn;
            cmd.CommandText = strSql.ToString();
            return cmd;
        }
        #endregion

    }
}
