// Stand-in for the hidden string table OperationingLogSQLite.API.Api.Translate, read by the
// editor's entity logic (part 002). Returns the placeholder made from the index alone; nothing is
// decoded.
namespace OperationingLogSQLite.API
{
    public static class Api
    {
        public static class Translate
        {
            public static string Text(int index) { return HiddenStrings.Placeholder.For(index); }
        }
    }
}
