using System;
using Pro.Common;

namespace Editor.Domain.SQL.Enum
{
    /// <summary>
    /// 搜索条件连接标记
    /// </summary>
    public enum ESqlConnectionSign
    {
        /// <summary>
		/// 或
		/// </summary>
        [AttachBinderData("或")]
        OR = 0,

		/// <summary>
        /// 且
        /// </summary>
        [AttachBinderData("且")]
        And = 1,

        /// <summary>
        /// 无（首个条件不连接）
        /// </summary>
        [AttachBinderData("无")]
        None = 2,

        /// <summary>
        /// 日期区间（报告日的日期条件）
        /// </summary>
        [AttachBinderData("日期区间")]
        DateTimeBetweenNoLine = 3
    }

    /// <summary>
    /// Ascending is zero, so an unset order sorts ascending.
    /// </summary>
    public enum ESqlOrder
    {
        /// <summary>
        /// 正序
        /// </summary>
		[AttachBinderData("正序排列")]
        Asc = 0,
        /// <summary>
        /// 倒序
        /// </summary>
		[AttachBinderData("倒序排列")]
        Desc = 1
    }

    /// <summary>
    /// 搜索标记
    /// </summary>
    public enum ESqlSearchSign
    {	/// <summary>
        ///无设置
        /// </summary>
        [AttachBinderData("无设置")]
        None = 0,
        /// <summary>
		/// 等于
		/// </summary>
        [AttachBinderData("等于")]
        Equal = 1,
		/// <summary>
		/// 包含
		/// </summary>
		[AttachBinderData("包含")]
        Contain = 2,
		/// <summary>
		/// 不包含
		/// </summary>
		[AttachBinderData("不包含")]
        NotContain = 3,
		/// <summary>
		/// 模糊匹配
		/// </summary>
		[AttachBinderData("模糊匹配")]
        Like = 4,
		/// <summary>
		/// 模糊不匹配
		/// </summary>
		[AttachBinderData("模糊不匹配")]
        NotLike = 5,
		/// <summary>
		/// 大于
		/// </summary>
		[AttachBinderData("大于")]
        Greater = 6,
		/// <summary>
		/// 小于
		/// </summary>
		[AttachBinderData("小于")]
        Lesser = 7,
		/// <summary>
        /// 大于等于
        /// </summary>
        [AttachBinderData("大于等于")]
        GreaterEqual = 8,
		/// <summary>
		/// 小于等于
		/// </summary>
		[AttachBinderData("小于等于")]
        LesserEqual = 9,
		/// <summary>
		/// 某某之间
		/// </summary>
		[AttachBinderData("某某之间")]
        BetweenAnd = 10,
		/// <summary>
        /// 不等于
        /// </summary>
        [AttachBinderData("不等于")]
        UnEqual=11,
        /// <summary>
        /// 为空
        /// </summary>
        [AttachBinderData("为空")]
        IsNull = 12,
        /// <summary>
        /// 不为空
        /// </summary>
        [AttachBinderData("不为空")]
        NotNull = 13,
        /// <summary>
        /// 不存在
        /// </summary>
        [AttachBinderData("不存在")]
        NotExists = 14,
        /// <summary>
        /// Custom is the last operator, 15; unlike the others it has no doc comment.
        /// </summary>
        [AttachBinderData("自定义")]
        Custom = 15,
        /// <summary>
        /// 在列表中（SQL IN），编辑器使用
        /// </summary>
        [AttachBinderData("在列表中")]
        In = 16,
        /// <summary>
        /// 不在列表中（SQL NOT IN），编辑器使用
        /// </summary>
        [AttachBinderData("不在列表中")]
        NotIn = 17,
        /// <summary>
        /// SQL文本 (the condition's Tag written as it is)
        /// </summary>
        [AttachBinderData("SQL文本")]
        SQLTEXT = 18
    }
}
