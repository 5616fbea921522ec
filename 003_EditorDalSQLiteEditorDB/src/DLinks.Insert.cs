/*
 * Builds a SQLite command without running it, assembling its text from entries of a string table
 * keyed by integers and splicing in the table name of JW_Links near the start. GetInsertCommand
 * appends every piece to one StringBuilder in a fixed order: an opening piece around the table
 * name, a first run of 77 entries each followed by the entry for key 390, a two-entry joint, a
 * second run of 77 entries each followed by the same separator, and a three-entry close. The
 * finished string becomes the CommandText of a new SQLiteCommand bound to the caller's connection,
 * which is returned as a DbCommand. No state is kept between calls: every call looks up all pieces
 * again and returns a new command object.
 */
namespace Editor.DalSQLite.EditorDB
{
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class DLinks : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.ILinks, Editor.DalInterface.Basic.IBasic
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it always runs in
        /// its own stack frame and appears as such in stack traces. The method only builds the
        /// command. It does not check or open the connection, does not execute anything and adds no
        /// parameters. Those steps, and the command's lifetime, are left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            // One builder collects all 315 looked-up pieces, so the long text grows in place
            // instead of creating a new intermediate string for each append.
            StringBuilder builder = new StringBuilder();
            // The opening piece is the only one built with + concatenation: key 2260's entry, then
            // Editor.Domain.EditorDB.JW_Links.TableName, then key 474's entry, joined into one
            // string before the append. Changing TableName therefore changes the text of every
            // command built here with no other edit. String concatenation treats a null operand as
            // empty, so a null TableName would leave the two entries directly adjacent instead of
            // throwing.
            builder.Append(StringTable.StringTable.GetString(2260) + Editor.Domain.EditorDB.JW_Links.TableName + StringTable.StringTable.GetString(474));
            // Start of the first run. Each entry is appended and immediately followed by key 390's
            // entry, so after the first two entries the builder holds GetString(2260) + TableName
            // + GetString(474) + GetString(5738) + GetString(390) + GetString(2612) +
            // GetString(390). The keys are not in ascending order (5738, 2612, 9348, 3458, ...).
            // The order of these calls, not the key values, fixes the order of the pieces in the
            // text, so moving or removing one entry shifts every piece after it.
            builder.Append(StringTable.StringTable.GetString(5738));
            // Key 390 is appended after every entry of both runs, including the last entry of
            // each. Each run therefore ends with this separator directly before the joint or
            // closing entries that follow it.
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(2612));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9348));
            builder.Append(StringTable.StringTable.GetString(390));
            // Each lookup is a separate static call through StringTable.StringTable.GetString and
            // nothing is cached here. One command costs 315 lookups: 2 in the opening, 154 in each
            // run (77 entries plus 77 separators), 2 in the joint and 3 in the close.
            // StringBuilder.Append of a null string appends nothing, so a lookup returning null
            // would leave a silent gap rather than raise an error.
            builder.Append(StringTable.StringTable.GetString(3458));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9368));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(3474));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9390));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9424));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9452));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9480));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(5846));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9506));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9522));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9536));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9556));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(9572));
            builder.Append(StringTable.StringTable.GetString(390));
            // The keys jump here from the 9000s into a rising series starting at 38788, stepping
            // by 12 to 20 each time. Only these exact numbers are looked up, so the text depends
            // on what the string table holds under each of them; changing a number picks up a
            // different entry with no compile-time check.
            builder.Append(StringTable.StringTable.GetString(38788));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38802));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38822));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38836));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38856));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38868));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38886));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38900));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38920));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38934));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38954));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38966));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38984));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(38998));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39018));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39032));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39052));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39064));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39082));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39096));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39116));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39130));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39150));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39162));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39180));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39194));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39214));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39228));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39248));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39260));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39278));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39292));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39312));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39326));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39346));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39358));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39376));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39390));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39410));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39424));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39444));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39456));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39474));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39488));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39508));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39522));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39542));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39554));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39572));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39586));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39606));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39620));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39640));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39652));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39670));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39686));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39708));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39724));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39746));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39760));
            builder.Append(StringTable.StringTable.GetString(390));
            // Last entry of the first run. Counting from key 5738 to this key 11892 gives 77
            // entries, each paired with its own separator.
            builder.Append(StringTable.StringTable.GetString(11892));
            builder.Append(StringTable.StringTable.GetString(390));
            // The joint between the two runs is two entries, keys 2288 and 2320, appended back to
            // back. No key 390 separator appears between them or after them, unlike every entry in
            // the runs.
            builder.Append(StringTable.StringTable.GetString(2288));
            builder.Append(StringTable.StringTable.GetString(2320));
            // Start of the second run, built the same way as the first: an entry, then key 390. It
            // also has 77 entries, ending with key 14724. Nothing in the code ties the two counts
            // or orders together, so adding, removing or reordering an entry in one run leaves the
            // other untouched.
            builder.Append(StringTable.StringTable.GetString(5936));
            builder.Append(StringTable.StringTable.GetString(390));
            // Several keys in this run differ from their neighbours in the first run by a fixed
            // offset or sit close to them (5936 vs 5738, 2744 vs 2612). Only the call order
            // matters to the result, though, and the code makes no use of the offsets.
            builder.Append(StringTable.StringTable.GetString(2744));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(11906));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(3860));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(11928));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(3878));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(11952));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(11988));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(12018));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(12048));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(6054));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(12076));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(12094));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(12110));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(12132));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(12150));
            builder.Append(StringTable.StringTable.GetString(390));
            // As in the first run, a stretch of lower, unordered keys gives way here to a rising
            // series, from 39780 onward, stepping by 14 to 22. Each entry still gets its own
            // separator right after it.
            builder.Append(StringTable.StringTable.GetString(39780));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39796));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39818));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39834));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39856));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39870));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39890));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39906));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39928));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39944));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39966));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(39980));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40000));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40016));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40038));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40054));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40076));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40090));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40110));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40126));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40148));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40164));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40186));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40200));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40220));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40236));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40258));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40274));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40296));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40310));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40330));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40346));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40368));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40384));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40406));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40420));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40440));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40456));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40478));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40494));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40516));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40530));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40550));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40566));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40588));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40604));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40626));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40640));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40660));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40676));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40698));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40714));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40736));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40750));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40770));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40788));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40812));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40830));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40854));
            builder.Append(StringTable.StringTable.GetString(390));
            builder.Append(StringTable.StringTable.GetString(40870));
            builder.Append(StringTable.StringTable.GetString(390));
            // Last entry of the second run, again followed by a separator, which brings the
            // running total to 311 lookups before the closing entries.
            builder.Append(StringTable.StringTable.GetString(14724));
            builder.Append(StringTable.StringTable.GetString(390));
            // The close is three entries, keys 2364, 2398 and 2182, appended with no separators.
            // Nothing is appended after them, so key 2182's entry is always the final text of the
            // command.
            builder.Append(StringTable.StringTable.GetString(2364));
            builder.Append(StringTable.StringTable.GetString(2398));
            builder.Append(StringTable.StringTable.GetString(2182));
            // A provider-specific SQLiteCommand is created and held through its DbCommand base
            // type. The cast is an upcast, because SQLiteCommand derives from DbCommand, so it
            // cannot fail. The return type exposes only the provider-neutral API to callers.
            DbCommand command1 = (DbCommand) new SQLiteCommand();
            // The caller's connection is attached as given, with no null check and no Open call.
            // Whether it is open matters only when the command is later executed, which happens
            // outside this method. The same connection object can be passed to many calls, and
            // each call gets its own command.
            command1.Connection = aConn;
            // ToString runs once, so the command keeps a snapshot of the text. Later changes to
            // the string table or to TableName do not affect a command that was already built,
            // only commands built by later calls.
            command1.CommandText = builder.ToString();
            // The command is returned undisposed and unexecuted, and its Parameters collection is
            // empty because none were added. The caller owns it: it must supply whatever else
            // execution needs and dispose of it after use. Calling this method again does not
            // reuse or change an earlier command.
            return command1;
        }
    }
}
