// Stand-in for Jw.Common.IndependentEditHandle (outside library): before an independent edit
// panel opens, the assemblies of the independent-edit folder (IndependentEdit beside the program)
// are loaded once, so the panel's parts can be found. Without that folder nothing is loaded.
using System;
using System.IO;
using System.Reflection;

namespace Jw.Common
{
    public static class IndependentEditHandle
    {
        private static readonly object mLock = new object();
        private static bool mLoaded;

        public static void LoadDynamicAssembly()
        {
            lock (mLock)
            {
                if (mLoaded)
                {
                    return;
                }
                mLoaded = true;
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IndependentEdit");
                if (!Directory.Exists(folder))
                {
                    return;
                }
                foreach (string file in Directory.GetFiles(folder, "*.dll"))
                {
                    Assembly.LoadFrom(file);
                }
            }
        }
    }
}
