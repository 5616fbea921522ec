// Stand-in for Privonex.MainSDK.V2.TrackManager (the maker's usage tracking). Nothing is sent:
// each event is kept in memory (Events), newest last, at most 1000.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyEnums;

namespace Privonex.MainSDK.V2
{
    public static class TrackManager
    {
        public static readonly List<string> Events = new List<string>();

        private static void Keep(string kind, object module, long code, string desc, string remark)
        {
            lock (Events)
            {
                if (Events.Count >= 1000)
                {
                    Events.RemoveAt(0);
                }
                Events.Add(kind + "|" + module + "|" + code + "|" + desc + "|" + remark);
            }
        }

        public static void Click(EModuleCode module, long code, string desc, string remark, bool immediately = false)
        {
            Keep("click", module, code, desc, remark);
        }

        public static void ClickV2(EModuleCodeV2 module, long code, string desc, string remark, bool immediately = false)
        {
            Keep("click2", module, code, desc, remark);
        }

        public static void ShowV2(EModuleCodeV2 module, long code, string desc, string remark)
        {
            Keep("show2", module, code, desc, remark);
        }
    }
}
