using Newtonsoft.Json;

namespace Pro.Common
{
    /// <summary>
    /// JSON 序列化：hands on to Newtonsoft.Json.
    /// </summary>
    public static class MyJson
    {
        public static string SerializeObject(object aValue)
        {
            return JsonConvert.SerializeObject(aValue);
        }

        /// <summary>
        /// null members are left out of the text
        /// </summary>
        public static string SerializeObjectIgnoreNull(object aValue)
        {
            return JsonConvert.SerializeObject(aValue, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Empty text gives the type's default.
        /// </summary>
        public static T Deserialize<T>(string aJson)
        {
            if (string.IsNullOrEmpty(aJson))
                return default(T);
            return JsonConvert.DeserializeObject<T>(aJson);
        }
    }
}
