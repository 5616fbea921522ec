// Stand-in for the JSON extension of the Jw SDK (Jw.Common): a value read as T, called on the
// value (see MyJson).
namespace Jw.Common
{
    public static class JsonExtensions
    {
        public static T Deserialize<T>(this object aValue)
        {
            return MyJson.Deserialize<T>(aValue);
        }

        /// <summary>The value read as T, or aDefault when it is none or not JSON of a T.</summary>
        public static T Deserialize<T>(this object aValue, T aDefault)
        {
            try
            {
                T result = MyJson.Deserialize<T>(aValue);
                return result == null ? aDefault : result;
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return aDefault;
            }
        }

        /// <summary>The value as JSON text (dates in dateFormat when one is given).</summary>
        public static string SerializeObject(this object aValue, string dateFormat)
        {
            return MyJson.SerializeObject(aValue, dateFormat);
        }
    }
}
