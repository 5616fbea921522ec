/*
 * Holds seven string constants, from ID through LastUpdateTime, each set to the same text as its
 * own name.
 */
namespace Editor.Domain.EditorUser.TableColumn
{
    /// <summary>
    /// These are const fields, so their values are copied into calling code when it is compiled,
    /// and any assembly that uses them must be rebuilt after a value changes.
    /// </summary>
    public class CUser
    {
        //
        // Summary:
        //     ID
        public const string ID = "ID";

        //
        // Summary:
        //     账号名字
        public const string AccountName = "AccountName";

        //
        // Summary:
        //     登录名
        public const string LoginName = "LoginName";

        //
        // Summary:
        //     代理商名称
        public const string AgentName = "AgentName";

        //
        // Summary:
        //     AccessToken
        public const string AccessToken = "AccessToken";

        //
        // Summary:
        //     刷新token
        public const string RefreshToken = "RefreshToken";

        //
        // Summary:
        //     更新时间
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
