// Stand-in for the hidden translation table IBoxDBi.IBoxDBi_Offline_Temp (with the key class Language, no
// namespace), read by the editor's component upload (part 002): a placeholder made from the key alone.
public static class IBoxDBi
{
    public static class IBoxDBi_Offline_Temp
    {
        public const string Language_en = "en";

        public static string ReplaceElseConvertString(string aLanguage, string aKey) { return "{str:" + aKey + "}"; }
    }
}

public static class Language
{
    public const string Language_fanyi_09y71b9j7h21td4 = "09y71b9j7h21td4";
    public const string Language_fanyi_23e1a860 = "23e1a860";
    public const string Language_fanyi_b9vthzm23k = "b9vthzm23k";
}
