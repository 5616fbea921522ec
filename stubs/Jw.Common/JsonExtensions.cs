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
    }
}
