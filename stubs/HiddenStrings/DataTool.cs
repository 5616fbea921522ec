// Stand-in for the hidden string accessor DataTool (no namespace), read by the Android template upload
// (part 002, BAndroidAppUpload): its failure texts, the pattern that finds a failed item's position in
// a failure's content, and that pattern's group name. Each returns a placeholder made from the
// accessor's name alone; nothing is decoded.
public static class DataTool
{
    public static string GetValueChild() { return "{str:DataTool.GetValueChild}"; }

    public static string GetValueChild7() { return "{str:DataTool.GetValueChild7}"; }

    public static string GetValue3() { return "{str:DataTool.GetValue3}"; }

    public static string GetValue4() { return "{str:DataTool.GetValue4}"; }
}
