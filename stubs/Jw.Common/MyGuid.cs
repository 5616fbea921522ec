// Stand-in for Jw.Common.MyGuid (the Jw SDK helpers): a new unique id.
using System;

namespace Jw.Common
{
    public static class MyGuid
    {
        public static string NewGuid()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
