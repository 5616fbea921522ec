/*
 * Defines enumerations for account search scope, account alert states, alert categories, report
 * columns and units, with most members tagged with a Chinese label string through
 * AttachBinderData.
 */
using Pro.Common;

namespace Pro.EditorQH360Enterprise.Controls.Account.Model {
	//
	// 摘要:
	//     账户模型
	public enum AccountSearchItemType
	{
		//
		// 摘要:
		//     全部账户
		All,
		//
		// 摘要:
		//     自定义账户
		Custom,
		//
		// 摘要:
		//     渠道商账户
		Agent
	}

	/// <summary>
	/// Values run 0 to 7 from None to OutDays; TokenExpire is 10000 and NotEnoughQuota follows as
	/// 10001; NotAudit restarts at 8, so EmptyInformation through NotConfirmation take 9 to 15, and
	/// no two members share a value.
	/// </summary>
	public enum EAccountAlert
	{
		[AttachBinderData("--")]
		None,
		[AttachBinderData("正常")]
		Normal,
		[AttachBinderData("账户余额不足")]
		OutBalance,
		[AttachBinderData("每日预算不足")]
		OutBudge,
		[AttachBinderData("消耗突增")]
		CostIncrease,
		[AttachBinderData("点击突增")]
		ClickIncrease,
		[AttachBinderData("展示突增")]
		ImpressionIncrease,
		[AttachBinderData("可推广天数不足")]
		OutDays,
		[AttachBinderData("登录授权过期")]
		TokenExpire = 10000,
		[AttachBinderData("配额不足")]
		NotEnoughQuota,
		[AttachBinderData("未审核账户")]
		NotAudit = 8,
		[AttachBinderData("未填写信息")]
		EmptyInformation,
		[AttachBinderData("被拒绝")]
		Reject,
		[AttachBinderData("未充值")]
		NotRecharge,
		[AttachBinderData("账户关闭")]
		Close,
		[AttachBinderData("待分配审核")]
		Wait,
		[AttachBinderData("账户被删除")]
		Delete,
		[AttachBinderData("待销售确认")]
		NotConfirmation
	}
	public enum EAlerts
	{
		[AttachBinderData("账户状态")]
		AccountStates,
		[AttachBinderData("账户余额")]
		Balance,
		[AttachBinderData("每日预算")]
		Budge,
		[AttachBinderData("可推广时间")]
		AvailableDays,
		[AttachBinderData("展现")]
		Impression,
		[AttachBinderData("点击")]
		Click,
		[AttachBinderData("消耗")]
		Cost,
		/// <summary>
		/// None comes last here, with value 7 and no label, unlike EAccountAlert.None, which is 0
		/// and labelled "--".
		/// </summary>
		None
	}


	public enum EReportColumn
	{
		[AttachBinderData("消耗")]
		Cost,
		[AttachBinderData("点击")]
		Click,
		[AttachBinderData("展示")]
		Impression,
		[AttachBinderData("点击均价")]
		Cpc,
		[AttachBinderData("点击率")]
		Ctr
	}


	/// <summary>
	/// Unlike the other enumerations here, these members carry no label attribute.
	/// </summary>
	public enum EUnit
	{
		Percent,
		ActualUnit
	}
}
