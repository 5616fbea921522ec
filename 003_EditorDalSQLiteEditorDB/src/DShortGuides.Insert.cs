/*
 * Builds a SQLite command whose text is put together entirely from string-table entries, in this
 * order: a leading fragment, the table name from JW_ShortGuides and another fragment, then a
 * separated list from ColumnKeys, a middle fragment, a separated list from ValueKeys, and two
 * closing fragments. The command is bound to the caller's connection but is neither executed nor
 * given parameters here.
 */
namespace Editor.DalSQLite.EditorDB {
    using System.Data.SQLite;
    using System.Data.Common;
    using Pro.Common;
    using Domain.EditorDB;	
    using Editor.DalInterface.Basic;
    using Editor.DalInterface.EditorDB;
    using Editor.DalSQLite.Basic;
    using StringTable;

    public partial class DShortGuides: DBasic, IShortGuides
    {
	/// <summary>
	/// String-table key of the fragment placed between consecutive list entries, never before the
	/// first or after the last.
	/// </summary>
	private const int SeparatorKey = 390;

	/// <summary>
	/// Keys for the first list, emitted in array order; it holds 90 entries.
	/// </summary>
	private static readonly int[] ColumnKeys = new int[] {
		5738, 2612, 9348, 3458, 9368, 3474, 9390, 9424, 9452, 9480,
		5846, 9506, 9522, 9536, 9556, 9572, 9594, 9610, 9632, 9648,
		9670, 9684, 9704, 9720, 9742, 9756, 9776, 9792, 9814, 9828,
		9848, 9864, 9886, 9900, 10360, 10376, 10398, 10414, 10436, 10450,
		10470, 10486, 10508, 10522, 10542, 10558, 10580, 10594, 10614, 10630,
		10652, 10666, 11126, 11142, 11164, 11180, 11202, 11216, 11236, 11252,
		11274, 11288, 11308, 11324, 11346, 11360, 11380, 11396, 11418, 11432,
		44588, 44604, 52936, 52952, 52974, 52988, 53008, 53024, 53046, 53060,
		53080, 53096, 53118, 53132, 53152, 53168, 53190, 53204, 11892, 2288
	};

	/// <summary>
	/// Keys for the second list, also 90 entries in array order; nothing ties the two arrays
	/// together, so editing one leaves the other unchanged.
	/// </summary>
	private static readonly int[] ValueKeys = new int[] {
		5936, 2744, 11906, 3860, 11928, 3878, 11952, 11988, 12018, 12048,
		6054, 12076, 12094, 12110, 12132, 12150, 12174, 12192, 12216, 12234,
		12258, 12274, 12296, 12314, 12338, 12354, 12376, 12394, 12418, 12434,
		12456, 12474, 12498, 12514, 13024, 13042, 13066, 13084, 13108, 13124,
		13146, 13164, 13188, 13204, 13226, 13244, 13268, 13284, 13306, 13324,
		13348, 13364, 13874, 13892, 13916, 13934, 13958, 13974, 13996, 14014,
		14038, 14054, 14076, 14094, 14118, 14134, 14156, 14174, 14198, 14214,
		45446, 45464, 53224, 53242, 53266, 53282, 53304, 53322, 53346, 53362,
		53384, 53402, 53426, 53442, 53464, 53482, 53506, 53522, 14724, 2364
	};
                   
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public DbCommand GetInsertCommand(DbConnection aConn)
	{
		System.Text.StringBuilder buffer = new System.Text.StringBuilder();
		buffer.Append(StringTable.Get(2260) + JW_ShortGuides.TableName + StringTable.Get(474));
		for (int i = 0; i < ColumnKeys.Length; i++)
		{
			// Skipping index 0 gives, for keys A, B, C and separator S, the sequence A S B S C.
			if (i > 0)
				buffer.Append(StringTable.Get(SeparatorKey));
			buffer.Append(StringTable.Get(ColumnKeys[i]));
		}
		buffer.Append(StringTable.Get(2320));
		for (int i = 0; i < ValueKeys.Length; i++)
		{
			if (i > 0)
				buffer.Append(StringTable.Get(SeparatorKey));
			buffer.Append(StringTable.Get(ValueKeys[i]));
		}
		// Two closing fragments follow the second list.
		buffer.Append(StringTable.Get(2398));
		buffer.Append(StringTable.Get(2182));
		// A new command is created on every call and handed to the caller; assigning the
		// connection does not open it.
		DbCommand cmd = new SQLiteCommand();
		cmd.Connection = aConn; 
		cmd.CommandText = buffer.ToString();
		return cmd;
	}
    }
}
