/*
 * Builds the text of an SQLite REPLACE INTO statement for the table named by
 * JW_PCShortSublinks.TableName and wraps it in a command bound to the caller's connection, without
 * running it. GetReplaceCommand joins a fixed sequence of fragments in a StringBuilder. These are
 * the table name, sixteen column names from JW_PCShortSublinks constants, and then a long run of
 * fragments fetched from StringTable.StringTable by numeric id. Nothing is shared between calls:
 * each call makes a fresh builder and a fresh command, so the caller owns the result and decides
 * when to run and dispose it.
 */
using System.Text;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Data;
using Editor.DalInterface.Basic;
using Pro.Common.Log;
using System.Data.SQLite;
using Pro.Common;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DPCShortSublinks : DBasic, IPCShortSublinks
    {

        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it keeps its own
        /// stack frame. The method only builds a command. It does not open the connection, add
        /// parameters or execute anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            // The statement text is exactly the fragments joined in source order, so moving an
            // Append call moves that fragment in the statement.
            System.Text.StringBuilder lSB = new System.Text.StringBuilder();
            // REPLACE INTO is SQLite's shorthand for INSERT OR REPLACE. If the new row breaks a
            // UNIQUE or PRIMARY KEY constraint, the old conflicting row is deleted and the new one
            // is inserted, instead of the statement failing. The opening parenthesis starts the
            // column list.
            lSB.Append("REPLACE INTO " + JW_PCShortSublinks.TableName + "(");
            // Each of these sixteen columns is followed by a comma and a space. Their order here
            // is the order the statement lists them in, and SQL matches any value list to these
            // positions.
            lSB.Append(JW_PCShortSublinks.Sys_BELONGOPER + ", ");
            lSB.Append(JW_PCShortSublinks.Sys_MODIFYDATE + ", ");
            lSB.Append(JW_PCShortSublinks.OBJ_ID + ", ");
            lSB.Append(JW_PCShortSublinks.Key + ", ");
            lSB.Append(JW_PCShortSublinks.Name + ", ");
            lSB.Append(JW_PCShortSublinks.Sys_VERSION + ", ");
            lSB.Append(JW_PCShortSublinks.Sys_FRAMEWORKSCHEMAINFOID_REF_MULI + ", ");
            lSB.Append(JW_PCShortSublinks.Sys_FRAMEWORKSCHEMAINFOID_SLOT + ", ");
            lSB.Append(JW_PCShortSublinks.Sys_FRAMEWORKSCHEMA_REF_MULI + ", ");
            lSB.Append(JW_PCShortSublinks.Sys_FRAMEWORKSCHEMAID_RedirectINFO + ", ");
            lSB.Append(JW_PCShortSublinks.Obj_Refotherid + ", ");
            lSB.Append(JW_PCShortSublinks.Obj_Nameofref + ", ");
            lSB.Append(JW_PCShortSublinks.Obj_Refid + ", ");
            lSB.Append(JW_PCShortSublinks.Obj_Refidname + ", ");
            lSB.Append(JW_PCShortSublinks.Obj_Refrow + ", ");
            lSB.Append(JW_PCShortSublinks.Obj_Refslot + ", ");
            // From here on, fragments come from StringTable.StringTable.GetString by numeric id
            // instead of from constants. Each is still followed by ", ", so the text goes on as a
            // comma-separated run.
            lSB.Append(StringTable.StringTable.GetString(38822) + ", ");
            lSB.Append(StringTable.StringTable.GetString(38836) + ", ");
            lSB.Append(StringTable.StringTable.GetString(38856) + ", ");
            lSB.Append(StringTable.StringTable.GetString(38868) + ", ");
            lSB.Append(StringTable.StringTable.GetString(38920) + ", ");
            lSB.Append(StringTable.StringTable.GetString(38934) + ", ");
            lSB.Append(StringTable.StringTable.GetString(38954) + ", ");
            lSB.Append(StringTable.StringTable.GetString(38966) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39018) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39032) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39052) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39064) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39116) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39130) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39150) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39162) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39214) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39228) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39248) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39260) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39312) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39326) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39346) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39358) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39410) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39424) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39444) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39456) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39508) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39522) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39542) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39554) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39606) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39620) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39640) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39652) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39708) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39724) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39746) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39760) + ", ");
            lSB.Append(StringTable.StringTable.GetString(11892) + ", ");
            // This fragment and the next get no separator between or after them. The text at this
            // point depends only on what the two returned strings contain.
            lSB.Append(StringTable.StringTable.GetString(2288));
            lSB.Append(StringTable.StringTable.GetString(2320));
            // After the bare pair, the comma-separated pattern starts again for another run of
            // fetched fragments.
            lSB.Append(StringTable.StringTable.GetString(5936) + ", ");
            lSB.Append(StringTable.StringTable.GetString(2744) + ", ");
            lSB.Append(StringTable.StringTable.GetString(11906) + ", ");
            lSB.Append(StringTable.StringTable.GetString(3860) + ", ");
            lSB.Append(StringTable.StringTable.GetString(11928) + ", ");
            lSB.Append(StringTable.StringTable.GetString(3878) + ", ");
            lSB.Append(StringTable.StringTable.GetString(11952) + ", ");
            lSB.Append(StringTable.StringTable.GetString(11988) + ", ");
            lSB.Append(StringTable.StringTable.GetString(12018) + ", ");
            lSB.Append(StringTable.StringTable.GetString(12048) + ", ");
            lSB.Append(StringTable.StringTable.GetString(6054) + ", ");
            lSB.Append(StringTable.StringTable.GetString(12076) + ", ");
            lSB.Append(StringTable.StringTable.GetString(12094) + ", ");
            lSB.Append(StringTable.StringTable.GetString(12110) + ", ");
            lSB.Append(StringTable.StringTable.GetString(12132) + ", ");
            lSB.Append(StringTable.StringTable.GetString(12150) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39818) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39834) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39856) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39870) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39928) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39944) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39966) + ", ");
            lSB.Append(StringTable.StringTable.GetString(39980) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40038) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40054) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40076) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40090) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40148) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40164) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40186) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40200) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40258) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40274) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40296) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40310) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40368) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40384) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40406) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40420) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40478) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40494) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40516) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40530) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40588) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40604) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40626) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40640) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40698) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40714) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40736) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40750) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40812) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40830) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40854) + ", ");
            lSB.Append(StringTable.StringTable.GetString(40870) + ", ");
            lSB.Append(StringTable.StringTable.GetString(14724) + ", ");
            // The last three fragments are also appended without separators. The final one ends
            // the statement text, and the code adds no trailing punctuation.
            lSB.Append(StringTable.StringTable.GetString(2364));
            lSB.Append(StringTable.StringTable.GetString(2398));
            lSB.Append(StringTable.StringTable.GetString(2182));

            // The command is created as a System.Data.SQLite SQLiteCommand but returned as the
            // DbCommand base type. Callers only see the provider-neutral API, while the statement
            // itself uses SQLite syntax.
            System.Data.Common.DbCommand lCommand = new System.Data.SQLite.SQLiteCommand();
            // The connection is only assigned here. It is not opened or checked for its state.
            lCommand.Connection = aConn;
            // The full text is built once, after every fragment has been appended. The returned
            // command has a connection and text but no parameters.
            lCommand.CommandText = lSB.ToString();
            return lCommand;
        }
    }
}
