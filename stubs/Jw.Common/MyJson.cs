// Stand-in for Jw.Common.MyJson of the Jw SDK (JSON helper): hands on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace Jw.Common
{
    public static class MyJson
    {
        public static string SerializeObject(object obj, string dateFormat = "")
        {
            var settings = new JsonSerializerSettings();
            if (!string.IsNullOrEmpty(dateFormat))
            {
                settings.DateFormatString = dateFormat;
            }
            return JsonConvert.SerializeObject(obj, settings);
        }

        public static T Deserialize<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>A value held as an object (a JSON text, or a parsed JSON value) read as T.</summary>
        public static T Deserialize<T>(object json)
        {
            if (json == null)
            {
                return default(T);
            }
            return Deserialize<T>(json as string ?? JsonConvert.SerializeObject(json));
        }
    }
}
