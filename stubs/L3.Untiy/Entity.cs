// Stand-in for L3.Untiy.Entity (the program's version helper): the version of the running
// program (its entry assembly).
using System.Reflection;

namespace L3.Untiy
{
    public static class Entity
    {
        public static string Version()
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return entry.GetName().Version?.ToString() ?? "";
        }
    }
}
