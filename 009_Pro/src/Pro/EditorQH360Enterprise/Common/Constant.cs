using System;

namespace Pro.EditorQH360Enterprise.Common
{
    /// <summary>
    /// 常量: the membership page that the notice windows open when the purchase cannot be made in
    /// the program (environment QH360_MEMBER_URL, else this machine).
    /// </summary>
    public static class Constant
    {
        public static string GoSetMemberUrl = Environment.GetEnvironmentVariable("QH360_MEMBER_URL") ?? "http://127.0.0.1/";
    }
}
