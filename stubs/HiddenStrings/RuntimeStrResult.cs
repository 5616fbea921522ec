// Stand-in for the hidden string table that BWindows.ValidationAndEdits reads through a bare GetRuntimeStrResult(n) (the windows'
// change-record column labels, a validation column name and log texts): a placeholder from the index alone.
public static class RuntimeStrResult
{
    public static string GetRuntimeStrResult(int index) { return HiddenStrings.Placeholder.For(index); }
}
