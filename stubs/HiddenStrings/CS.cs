// Stand-in for the hidden string accessor CS.B("og!...") that BLinks.CheckPara logs through (scrambled literals):
// a placeholder made from the scrambled text itself; nothing is decoded.
public static class CS
{
    public static string B(string scrambled) { return "{str:" + scrambled + "}"; }
}
