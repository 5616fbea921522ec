// Stand-in for Jw.SDK.Xiaolu.V4.PermissionData (one data permission of the maker's permission
// service: a kind of data and the id of what was granted; see Permission.GetPermissionData).
namespace Jw.SDK.Xiaolu.V4
{
    public static class PermissionData
    {
        public class Data
        {
            /// <summary>The kind of data granted.</summary>
            public int DataType { get; set; }

            /// <summary>The id of what was granted (an account's id for accounts).</summary>
            public long DataValue { get; set; }
        }
    }
}
