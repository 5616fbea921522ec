/*
 * Builds, but does not run, a parameterised SQLite command against the keyword table named by
 * JW_Keyword.TableName. The text is assembled from numbered StringTable entries, plus the one
 * literal placeholder @CopySourceUUID. The values are the caller's plan, group and identifier
 * arguments plus fixed constants and a timestamp. Everything happens in a single straight pass
 * through GetCopyCommand: first the text is built, then the parameter list, then both are attached
 * to a new command bound to the given connection. Nothing here opens the connection, executes the
 * command or disposes it; all three are left to whoever receives the result.
 */
using Editor.Domain;
using Editor.Domain.CommEnum;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.DalInterface.EditorDB;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DKeyword : DBasic, IKeyword, IBasic
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it keeps its own
        /// frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetCopyCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            // Collects the whole command text in one buffer. It is turned into a string only once,
            // when assigned to CommandText at the end.
            StringBuilder sbSQL = new StringBuilder();
            // Parameters are gathered here first and attached in one AddRange call after the text
            // is complete, so their order of addition has no tie to where they appear in the text.
            List<SQLiteParameter> sqliteParameters = new List<SQLiteParameter>();

            // The text opens with entry 2260, then the keyword table name, then entry 474. Apart
            // from the table name and the @CopySourceUUID literal, every piece of text comes from
            // StringTable, so the actual SQL can only be read by resolving those entries.
            sbSQL.Append(StringTable.StringTable.GetString(2260) + JW_Keyword.TableName + StringTable.StringTable.GetString(474));
            // The first block runs from here to entry 36510 and holds 47 entries, with entry 390
            // appended between each neighbouring pair. Thirteen of these entries (5738, 2612,
            // 9348, 3458, 9368, 3474, 9390, 9424, 9452, 33380, 5846, 9506 and 2288) are reused
            // below as parameter names. Changing the text of any of them changes both the fragment
            // and the parameter name together.
            sbSQL.Append(StringTable.StringTable.GetString(5738));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(2612));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9348));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(3458));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9368));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(3474));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9390));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9424));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9452));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33380));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            // Entry 9480 sits between two parameter-name entries but has no parameter bound to it
            // below. The same holds for most entries from here on, apart from 5846, 9506 and 2288.
            sbSQL.Append(StringTable.StringTable.GetString(9480));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(5846));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9506));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9522));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9536));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9556));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9572));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(4404));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36046));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36064));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36088));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(26066));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(26082));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(26104));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(26118));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33592));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33612));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36118));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36140));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33522));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33554));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36168));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36186));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36216));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36246));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36284));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            // Entry 2288 is also the name of the parameter that receives
            // MyTools.CurrentDateTime(). At the same position (the 37th entry) the second block
            // uses entry 2364 instead.
            sbSQL.Append(StringTable.StringTable.GetString(2288));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36318));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36342));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36358));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36394));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36420));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36440));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36464));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36474));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36486));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            // Entry 36510 is the 47th and last entry of the first block. It is not followed by 390
            // because entry 2956 comes right after it.
            sbSQL.Append(StringTable.StringTable.GetString(36510));
            // Entry 2956 sits between the two blocks. The second block's first entry is appended
            // directly after it, with no 390 in between.
            sbSQL.Append(StringTable.StringTable.GetString(2956));
            // The second block also holds 47 entries joined by 390, the same count as the first
            // block. It starts with entries (5936, 2744, 11906 and others) that do not appear in
            // the first block and that have no parameters bound to them.
            sbSQL.Append(StringTable.StringTable.GetString(5936));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(2744));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(11906));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(3860));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(11928));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(3878));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(11952));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(11988));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(12018));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33774));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9480));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(6054));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(12076));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            // From here to entry 33522, ten entries (9522, 9556, 4404, 36064, 26066, 26104, 33592,
            // 36118, 33522 and, at the end, 36486) appear twice in a row, each copy still
            // separated by 390. Deleting one copy leaves this block with 46 entries instead of 47.
            sbSQL.Append(StringTable.StringTable.GetString(9522));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9522));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9556));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(9556));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(4404));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(4404));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36064));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36064));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(26066));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(26066));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(26104));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(26104));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33592));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33592));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36118));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36118));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33522));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(33522));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            // From entry 36168 onward, the second block matches the order of the first block's
            // tail. The differences are that 2364 replaces 2288 and that the block ends with 36486
            // twice, where the first block ends with 36486 followed by 36510.
            sbSQL.Append(StringTable.StringTable.GetString(36168));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36186));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36216));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36246));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36284));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(2364));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36318));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36342));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36358));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36394));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36420));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36440));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36464));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36474));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            sbSQL.Append(StringTable.StringTable.GetString(36486));
            sbSQL.Append(StringTable.StringTable.GetString(390));
            // This second 36486 is the 47th entry of the block. No 390 follows it because the
            // closing text is appended next.
            sbSQL.Append(StringTable.StringTable.GetString(36486));
            // The closing text is entry 2978, the table name, entry 2998, the table name again,
            // entry 6154 and the @CopySourceUUID placeholder. The table name therefore appears
            // three times in the command text, and aSUUID reaches the command only through this
            // placeholder.
            sbSQL.Append(StringTable.StringTable.GetString(2978) + JW_Keyword.TableName + StringTable.StringTable.GetString(2998) + JW_Keyword.TableName + StringTable.StringTable.GetString(6154) + "@CopySourceUUID");
            // Entry 2182 is the last piece of text. The literal placeholder above and the
            // ParameterName used for aSUUID below must stay spelled identically.
            sbSQL.Append(StringTable.StringTable.GetString(2182));

            // aUUID is bound under entry 5738, the first entry of the first block. The remaining
            // parameters follow that block's order, although the order does not matter once they
            // are attached to the command.
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(5738), Value = aUUID });
            // Entry 2612 gets a fixed long zero rather than any caller argument.
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(2612), Value = 0L });
            // The next four parameters carry the caller's plan and group values unchanged:
            // aPlanUUID under 9348, aPlanID under 3458, aGroupUUID under 9368 and aGroupID under
            // 3474.
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(9348), Value = aPlanUUID });
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(3458), Value = aPlanID });
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(9368), Value = aGroupUUID });
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(3474), Value = aGroupID });
            // Entries 9390 and 9424 both get a fixed zero here, independent of the arguments.
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(9390), Value = 0 });
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(9424), Value = 0 });
            // Entries 9452 and 33380 both receive EOnlineStatus.Offline. The enum value itself is
            // placed in the parameter.
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(9452), Value = EOnlineStatus.Offline });
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(33380), Value = EOnlineStatus.Offline });
            // Entries 5846 and 9506 both get the constant 1.
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(5846), Value = 1 });
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(9506), Value = 1 });
            // The timestamp is read once, while the command is being built. A command built early
            // and executed later still carries the value captured at build time, and re-executing
            // the same command reuses it.
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = StringTable.StringTable.GetString(2288), Value = MyTools.CurrentDateTime() });
            // aSUUID is the only argument bound under a literal name rather than a StringTable
            // entry, so its name has to match the placeholder text in the closing fragment.
            sqliteParameters.Add(new SQLiteParameter() { ParameterName = "@CopySourceUUID", Value = aSUUID });

            // A new SQLiteCommand is created for each call. The caller owns it and is responsible
            // for disposing it.
            DbCommand cmd = new SQLiteCommand();
            // The connection is only attached, not opened, and no transaction is assigned, so both
            // must be arranged by the caller before execution.
            cmd.Connection = aConn;
            cmd.CommandText = sbSQL.ToString();
            // Fourteen parameters are attached in total: thirteen named by StringTable entries
            // plus @CopySourceUUID. Entries in the text that have no matching parameter here
            // receive no value from this method.
            cmd.Parameters.AddRange(sqliteParameters.ToArray());

            // The command is returned unexecuted, with its text and parameters fixed. Running it
            // repeatedly reuses the same timestamp and argument values.
            return cmd;
        }
    }
}
