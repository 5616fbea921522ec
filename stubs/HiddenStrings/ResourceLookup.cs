// Stand-in for the hidden resource lookup ResourceLookup (no namespace; read by
// Localization.LocalizedStrings in part 018): the resources are not in the first commit, so the
// key given (itself a placeholder from ResourceKeys.KeyTable) is returned as it is.
public static class ResourceLookup
{
    public static string GetString(string key, System.Globalization.CultureInfo culture) { return key; }
}
