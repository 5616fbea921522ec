// Stand-in for Privonex.MainSDK.V2.SDKManager (the maker's usage tracking SDK). Nothing is sent:
// each event is kept in memory (Events), newest last, at most 1000.
using System.Collections.Generic;
using Privonex.MainSDK.V2.MyModels.Track;

namespace Privonex.MainSDK.V2
{
    public class SDKManager
    {
        public static readonly List<SoftEvent> Events = new List<SoftEvent>();

        public void EventSyn(SoftEvent aEvent)
        {
            lock (Events)
            {
                if (Events.Count >= 1000)
                {
                    Events.RemoveAt(0);
                }
                Events.Add(aEvent);
            }
        }
    }
}
