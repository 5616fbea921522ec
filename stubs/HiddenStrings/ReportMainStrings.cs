// Stand-in for the hidden string table StringTable that the report client's MainManager reads
// (Report.MainReport.Manage.StringTable.oNcTIuYqTk): placeholders from the index alone.
namespace Report.MainReport.Manage
{
    public static class StringTable
    {
        public static string oNcTIuYqTk(int index) { return HiddenStrings.Placeholder.For(index); }
    }
}
