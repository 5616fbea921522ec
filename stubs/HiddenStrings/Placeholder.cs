// Stand-in for the string tables that the code hides and that are not in the first commit.
// Every accessor returns a placeholder made from the index alone; nothing is decoded.
namespace HiddenStrings
{
    internal static class Placeholder
    {
        internal static string For(int index)
        {
            return "{str:" + index + "}";
        }
    }
}
