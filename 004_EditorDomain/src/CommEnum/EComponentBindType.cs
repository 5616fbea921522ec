using Pro.Common;

namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 可组件绑定对象类型
    /// </summary>
    public enum EComponentBindType
    {
        /// <summary>
        /// 未绑定
        /// </summary>
        [AttachBinderData("未绑定")]
        None = 0,

        /// <summary>
        /// 账户
        /// </summary>
        [AttachBinderData("账户")]
        Account = 1,

        /// <summary>
        /// 计划
        /// </summary>
        [AttachBinderData("计划")]
        Plan = 2,

        /// <summary>
        /// 推广组
        /// </summary>
        [AttachBinderData("推广组")]
        Group = 3
    }
}
