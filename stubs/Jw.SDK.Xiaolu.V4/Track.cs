// Stand-in for Jw.SDK.Xiaolu.V4.Track (the maker's V4 usage tracking). Nothing is sent: each
// event is kept in memory (Events), newest last, at most 1000.
using System.Collections.Generic;

namespace Jw.SDK.Xiaolu.V4
{
    public static class Track
    {
        public enum EventName
        {
            Startup = 1,
            启动 = Startup,
            Regist = 2,
            RemoveUser = 3,
            LoginCount = 4,
            SoftClose = 5,
            PerulDisable = 6,
            上刊 = 7,
            心跳 = 8,
            激活 = 9,
            报错 = 10,
            功能 = 11,
        }

        public static class Event
        {
            public class Model
            {
                /// <summary>Product id.</summary>
                public string pid { get; set; }
                /// <summary>Product number: product-module-event.</summary>
                public string pnum { get; set; }
                public EventName en { get; set; }
                /// <summary>Tag.</summary>
                public string et { get; set; }
                /// <summary>Data.</summary>
                public string ed { get; set; }
            }
        }

        public static readonly List<Event.Model> Events = new List<Event.Model>();

        public static void EventSyn(Event.Model model)
        {
            lock (Events)
            {
                if (Events.Count >= 1000)
                {
                    Events.RemoveAt(0);
                }
                Events.Add(model);
            }
        }
    }
}
