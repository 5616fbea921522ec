/*
 * Builds, without running it, a SQLite INSERT ... SELECT command that copies every row of the
 * table named by JW_MobileShortSublinks.TableName whose SUUID matches one value back into that
 * same table. For each new row, some columns take values bound as parameters (the new UUID, the
 * plan and group identifiers, fixed constants and a timestamp), and the rest are read from the
 * source row. The column list and the SELECT list are written in two passes in the same order, and
 * SQLite pairs them by position. The returned command uses the caller's connection, and the caller
 * is left to execute and dispose of it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
public partial class DMobileShortSublinks : DBasic, IMobileShortSublinks {
        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so it is never merged into its
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(
          DbConnection aConn,
          long aSUUID,
          long aPlanUUID,
          long aPlanID,
          long aGroupUUID,
          long aGroupID,
          long aUUID) {
          // The SQL text is built piece by piece here, and the values that change per call go into
          // the parameter list below instead of the text, with one exception: the SUUID filter.
          StringBuilder stringBuilder = new StringBuilder();
          List<SQLiteParameter> sqLiteParameterList = new List<SQLiteParameter>();
          // The first pass writes the target column list. The second pass, after SELECT, must give
          // one entry per column in exactly this order, because INSERT ... SELECT matches values
          // to columns by position and not by name.
          stringBuilder.Append("INSERT INTO " + JW_MobileShortSublinks.TableName + " (");
          stringBuilder.Append("UUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMovUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMSUTUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMSUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMMUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMMID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMMVUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMMVID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToWordNameRef");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMPVUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMPVID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMPUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMPID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToLiNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToLiNoteID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToNoteID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVideoDetailUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVideoDetailID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToManyWordLinkUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToManyWordLinkID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToLockUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToLockID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToCutUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToCutID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVideoDetailNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVideoDetailNoteID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSlideUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSlideID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSlideNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSlideNoteID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToRealPhotoUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToRealPhotoID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToExternalLinkUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToExternalLinkID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSpliceMangaUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSpliceMangaID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSpliceMangaOvUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSpliceMangaOvID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToManyWordLink2UUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToManyWordLink2ID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToEvaluationUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToEvaluationID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSentenceUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSentenceID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToWLSentenceUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToWLSentenceID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVocabularyUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVocabularyID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToParagraphUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToParagraphID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToInteractiveUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToInteractiveID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToDBSnippetUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToDBSnippetID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToOnlineStatus");
          stringBuilder.Append(",");
          stringBuilder.Append("LRDate");
          // The second pass starts here. Entries with an @ prefix are placeholders filled from the
          // parameter list. Bare names are columns of the source row, so those values are copied
          // as they stand.
          stringBuilder.Append(") SELECT ");
          // Every row the SELECT returns gets this same @UUID value, so one source row yields one
          // row with UUID = aUUID, and several source rows would all carry that one UUID.
          stringBuilder.Append("@UUID");
          stringBuilder.Append(",");
          stringBuilder.Append("@ToMUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("@ToMovUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("@ToMSUTUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("@ToMSUID");
          stringBuilder.Append(",");
          stringBuilder.Append("@ToMMUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("@ToMMID");
          stringBuilder.Append(",");
          stringBuilder.Append("@ToMMVUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("@ToMMVID");
          stringBuilder.Append(",");
          // ToWordNameRef has no @ prefix, so the new row keeps the source row's value.
          stringBuilder.Append("ToWordNameRef");
          stringBuilder.Append(",");
          // These two placeholders close the run of values set by this method. From here up to
          // ToOnlineStatus, each entry is a bare column name, so the value is copied from the
          // source row.
          stringBuilder.Append("@ToMPVUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("@ToMPVID");
          stringBuilder.Append(",");
          // From here on, the entries come in pairs that sit opposite the UUID/ID column pairs of
          // the first pass. Each entry names a source column, and its position decides which
          // target column receives the value.
          stringBuilder.Append("ToMPUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToMPUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToLiNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToLiNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVideoDetailUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVideoDetailUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToManyWordLinkUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToManyWordLinkUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToLockUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToLockUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToCutUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToCutUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVideoDetailNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVideoDetailNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSlideUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSlideUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSlideNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSlideNoteUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToRealPhotoUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToRealPhotoUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToExternalLinkUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToExternalLinkUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSpliceMangaUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSpliceMangaUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSpliceMangaOvUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSpliceMangaOvUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToManyWordLink2UUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToManyWordLink2UUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToEvaluationUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToEvaluationUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSentenceUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToSentenceUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToWLSentenceUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToWLSentenceUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVocabularyUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToVocabularyUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToParagraphUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToParagraphUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToInteractiveUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToInteractiveUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToDBSnippetUUID");
          stringBuilder.Append(",");
          stringBuilder.Append("ToDBSnippetUUID");
          stringBuilder.Append(",");
          // ToOnlineStatus is taken from the source row, so the copy keeps the original's status
          // column.
          stringBuilder.Append("ToOnlineStatus");
          stringBuilder.Append(",");
          // LRDate is the only trailing value set by this method. It replaces the source row's
          // value with the time captured when the command is built.
          stringBuilder.Append("@LRDate");
          // Source and target are the same table. aSUUID is a long, so ToString gives only an
          // optional minus sign and digits, and that number is written straight into the WHERE
          // clause rather than bound. If no row has that SUUID, the statement inserts nothing. If
          // N rows match, it inserts N rows.
          stringBuilder.Append(" FROM " + JW_MobileShortSublinks.TableName + " WHERE " + JW_MobileShortSublinks.TableName + ".SUUID=" + aSUUID.ToString());
          stringBuilder.Append(";");
          // Parameter names here leave out the @ used in the SQL text, and each one must still
          // match a placeholder from the second pass for its value to reach that column.
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "UUID", Value = (object)aUUID });
          // ToMUUID is always reset to zero in the copy, whatever the source row held.
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMUUID", Value = (object)0L });
          // The four caller values fill the four placeholders after @ToMUUID, in this order:
          // aPlanUUID, aPlanID, aGroupUUID, aGroupID. The placeholder a value is bound to, not the
          // argument name, decides which column stores it.
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMovUUID", Value = (object)aPlanUUID });
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMSUTUUID", Value = (object)aPlanID });
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMSUID", Value = (object)aGroupUUID });
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMMUUID", Value = (object)aGroupID });
          // The remaining placeholders get fixed values: two zeros, the Offline member of
          // EOnlineStatus, and two ones. None of them depends on the arguments or on the source
          // row.
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMMID", Value = (object)0 });
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMMVUUID", Value = (object)0 });
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMMVID", Value = (object)EOnlineStatus.Offline });
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMPVUUID", Value = (object)1 });
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "ToMPVID", Value = (object)1 });
          // The timestamp is read once, while the parameter is created. Every copied row gets the
          // same LRDate, and executing the command later does not refresh it.
          sqLiteParameterList.Add(new SQLiteParameter() { ParameterName = "LRDate", Value = (object)MyTools.CurrentDateTime() });
          // A new SQLiteCommand is returned through the DbCommand base type. It is bound to the
          // caller's connection, and this method neither opens that connection nor sets a
          // transaction.
          DbCommand sqLiteCommand = (DbCommand)new SQLiteCommand();
          sqLiteCommand.Connection = aConn;
          sqLiteCommand.CommandText = stringBuilder.ToString();
          // All parameters are attached in one call. The list has to be complete at this point,
          // because placeholders without a matching parameter would have no value when the command
          // runs.
          sqLiteCommand.Parameters.AddRange((Array)sqLiteParameterList.ToArray());
          // The command is returned without being executed. Running it, disposing of it and
          // handling any constraint error from the inserted rows are left to the caller.
          return sqLiteCommand;
        }
        }
}
