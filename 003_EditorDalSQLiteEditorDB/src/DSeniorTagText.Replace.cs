/*
 * Builds a SQLite REPLACE INTO command that writes one JW_SeniorTagText row across 33 columns.
 * Each column gets a named placeholder produced by ToPm from the matching property name. The
 * method returns the command bound to the given connection. Because REPLACE INTO is used, a row
 * that clashes with an existing row on a unique or primary key replaces that row instead of
 * failing, and a row with no clash is simply inserted.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorTagText : DBasic, ISeniorTagText
    {
        /// <summary>
        /// The caller supplies and owns the connection; this method only attaches it and does not
        /// open it. A new command object is created on every call, so callers can prepare it once
        /// and run it for many rows by changing parameter values.
        /// </summary>
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            // The table name comes from JW_SeniorTagText.TableName, but every column name below is
            // a hard-coded literal. Renaming a property therefore changes its placeholder but not
            // its column.
            sqlBuilder.Append("replace into " + JW_SeniorTagText.TableName + " (");
            sqlBuilder.Append("EditionCode,");
            sqlBuilder.Append("Initials,");
            sqlBuilder.Append("GatherTime,");
            sqlBuilder.Append("TagCode,");
            sqlBuilder.Append("TagText,");
            sqlBuilder.Append("TagTextEn,");
            sqlBuilder.Append("TagTextHK,");
            sqlBuilder.Append("TagTextTW,");
            sqlBuilder.Append("TagTextJP,");
            sqlBuilder.Append("TagTextRU,");
            sqlBuilder.Append("TagTextKR,");
            sqlBuilder.Append("TagTextMS,");
            sqlBuilder.Append("TagTextID,");
            sqlBuilder.Append("TagTextTH,");
            sqlBuilder.Append("TagTextVI,");
            sqlBuilder.Append("TagVoice,");
            sqlBuilder.Append("TagVoiceEn,");
            sqlBuilder.Append("TagVoiceHK,");
            sqlBuilder.Append("TagVoiceTW,");
            sqlBuilder.Append("TagVoiceJP,");
            sqlBuilder.Append("TagVoiceRU,");
            sqlBuilder.Append("TagVoiceKR,");
            sqlBuilder.Append("TagVoiceMS,");
            sqlBuilder.Append("TagVoiceID,");
            sqlBuilder.Append("TagVoiceTH,");
            sqlBuilder.Append("TagVoiceVI,");
            sqlBuilder.Append("Specification,");
            sqlBuilder.Append("Remark,");
            sqlBuilder.Append("Note,");
            sqlBuilder.Append("Checker,");
            sqlBuilder.Append("Session,");
            sqlBuilder.Append("Page,");
            // The last column closes the column list and opens the values list in the same append,
            // so the text reads "(EditionCode,...,Implement) values (". Adding a column after
            // Implement means moving this ") values (" suffix.
            sqlBuilder.Append("Implement) values (");
            // Placeholders are matched to columns by position, not by name. This list must keep
            // the same 33 entries in the same order as the column list above, or values land in
            // the wrong columns.
            sqlBuilder.Append(nameof(JW_SeniorTagText.EditionCode).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.Initials).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.GatherTime).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagCode).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagText).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextEn).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextHK).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextTW).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextJP).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextRU).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextKR).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextMS).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextID).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextTH).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagTextVI).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoice).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceEn).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceHK).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceTW).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceJP).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceRU).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceKR).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceMS).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceID).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceTH).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.TagVoiceVI).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.Specification).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.Remark).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.Note).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.Checker).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.Session).ToPm() + ",");
            sqlBuilder.Append(nameof(JW_SeniorTagText.Page).ToPm() + ",");
            // The last placeholder closes the values list with ")" instead of a comma. Any
            // placeholder appended after this one must take over that closing bracket.
            sqlBuilder.Append(nameof(JW_SeniorTagText.Implement).ToPm() + ")");
            // No parameter objects are added here. The code that runs the command binds values
            // under the names ToPm produced.
            DbCommand dbCmd = new SQLiteCommand();
            dbCmd.Connection = aConn;
            dbCmd.CommandText = sqlBuilder.ToString();
            return dbCmd;
        }
    }
}
