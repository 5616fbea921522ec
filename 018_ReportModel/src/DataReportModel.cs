using System;
using Pro.Common;
using Report.Model.CommonEnum;

namespace Report.Model
{
	/// <summary>
	/// Zero is left unlabelled as the unset category.
	/// </summary>
	public enum ReportCatagory
	{
		/// <summary>
		/// Unset category.
		/// </summary>
		None = 0,
		/// <summary>
		/// 账户报告。优化报告
		/// </summary>
		[AttachBinderData("账户分析报告")]
		Optimize_Account = 1,
		/// <summary>
		/// 账户报告，数据报告
		/// </summary>
		[AttachBinderData("基础数据报告")]
		DataReport_Account = 2,
		/// <summary>
		/// 地域报告
		/// </summary>
		[AttachBinderData("地域报告")]
		RegionReport_Account = 3
	}
	/// <summary>
	/// 报告模板枚举值
	/// </summary>
	public enum ReportMold
	{
		/// <summary>
		/// Zero is left unlabelled as the unset template.
		/// </summary>
		None = 0,
		/// <summary>
		/// 基础数据报告
		/// </summary>
		[AttachBinderData("基础数据报告")]
		DataReport = 1,
		/// <summary>
		/// 地域报告
		/// </summary>
		[AttachBinderData("地域报告")]
		RegionReport = 2,
		/// <summary>
		/// 无效点击报告
		/// </summary>
		[AttachBinderData("无效点击报告")]
		InvalidateReport = 3,

		/// <summary>
		/// 分创意类型报告
		/// </summary>
		[AttachBinderData("分创意类型报告")]
		CreativeTypeReport = 4,

		/// <summary>
		/// 分触发类型报告
		/// </summary>
		[AttachBinderData("分触发类型报告")]
		TriggerModeReport = 5,

		/// <summary>
		/// 分省级地域报告
		/// </summary>
		[AttachBinderData("分省级地域报告")]
		ProvinceReport = 6,

		/// <summary>
		/// 分市级地域报告
		/// </summary>
		[AttachBinderData("分市级地域报告")]
		CityReport = 7,
	}
	/// <summary>
	/// 报告表格里面的字段类型
	/// </summary>
	public enum ReportDateType
	{
		/// <summary>
		/// Yesterday is zero, so an unset range defaults to yesterday.
		/// </summary>
		[AttachBinderData("昨天")]
		Yesterday = 0,
		/// <summary>
		/// Last seven days.
		/// </summary>
		[AttachBinderData("最近七天")]
		SevenDays = 1,
		/// <summary>
		/// Last week.
		/// </summary>
		[AttachBinderData("上周")]
		LastWeek = 2,
		/// <summary>
		/// Last thirty days.
		/// </summary>
		[AttachBinderData("最近30天")]
		ThirtyDays = 3,
		/// <summary>
		/// Last month.
		/// </summary>
		[AttachBinderData("上月")]
		LastMonth = 4,
		/// <summary>
		/// Only Custom needs explicit start and end dates.
		/// </summary>
		[AttachBinderData("自定义")]
		Custom = 5,
	}
	/// <summary>
	/// 查询的是报告管理还是报告次数管理
	/// </summary>
	public enum ReportOrCount
	{
		/// <summary>
		/// Report is 0 and ReportCount takes 1 implicitly.
		/// </summary>
		Report = 0,
		/// <summary>
		/// Implicitly 1.
		/// </summary>
		ReportCount,
	}
	/// <summary>
	/// Not the same numbering as EDeviceType: here all is 0 and computer is 2, while there PC is 0
	/// and All is 2, so convert by name, not by casting.
	/// </summary>
	public enum DeviceType
	{
		/// <summary>
		/// Minus one is the unset device and has no label.
		/// </summary>
		none = -1,
		/// <summary>
		/// All devices.
		/// </summary>
		[AttachBinderData("全部设备")]
		all = 0,
		/// <summary>
		/// Mobile devices.
		/// </summary>
		[AttachBinderData("移动设备")]
		mobile = 1,
		/// <summary>
		/// Computer.
		/// </summary>
		[AttachBinderData("计算机")]
		computer = 2
	}
	/// <summary>
	/// Zero is the default, which is neither success nor failure.
	/// </summary>
	public enum ResultStatus
	{
		/// <summary>
		/// Neither success nor failure.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Success.
		/// </summary>
		Success = 1,
		/// <summary>
		/// Failure.
		/// </summary>
		Fail = 2

	}
	/// <summary>
	/// 报告管理的任务状态
	/// </summary>
	public enum ReportTaskState
	{
		/// <summary>
		/// Unset state, with no label.
		/// </summary>
		None = 0,
		/// <summary>
		/// Paused.
		/// </summary>
		[AttachBinderData("暂停")]
		Pause = 1,
		/// <summary>
		/// Generating.
		/// </summary>
		[AttachBinderData("生成中...")]
		Progress = 2,
		/// <summary>
		/// Generation failed.
		/// </summary>
		[AttachBinderData("生成失败")]
		Fail = 3,
		/// <summary>
		/// Generation succeeded; note Fail is 3 and Success 4 here, the reverse of ReportFileState.
		/// </summary>
		[AttachBinderData("生成成功")]
		Success = 4
	}
	/// <summary>
	/// 报告表格里面的文件的格式
	/// </summary>
	public enum FileExtension
	{
		/// <summary>
		/// The label is the file extension without its dot.
		/// </summary>
		NONE = 0,
		/// <summary>
		/// pptx.
		/// </summary>
		[AttachBinderData("pptx")]
		PPT = 1,
		/// <summary>
		/// xlsx.
		/// </summary>
		[AttachBinderData("xlsx")]
		EXCEL = 2,
		/// <summary>
		/// pdf.
		/// </summary>
		[AttachBinderData("pdf")]
		PDF = 3,
		/// <summary>
		/// txt.
		/// </summary>
		[AttachBinderData("txt")]
		TXT = 4,
		/// <summary>
		/// png: the image format a slide's picture is written in.
		/// </summary>
		[AttachBinderData("png")]
		PNG = 5,
		/// <summary>
		/// 分钟报告 (the minute report's feature notice).
		/// </summary>
		[AttachBinderData("min")]
		min = 6

	}
	/// <summary>
	/// 文件状态管理，没有经过请求是无
	/// </summary>
	public enum ReportFileState
	{
		/// <summary>
		/// None means no request has been made yet.
		/// </summary>
		None = 0,
		/// <summary>
		/// Waiting to generate.
		/// </summary>
		[AttachBinderData("等待生成")]
		Waitting = 1,
		/// <summary>
		/// Generating.
		/// </summary>
		[AttachBinderData("生成中...")]
		Process = 2,
		/// <summary>
		/// Generation succeeded; Success is 3 here but 4 in ReportTaskState.
		/// </summary>
		[AttachBinderData("生成成功")]
		Success = 3,
		/// <summary>
		/// Generation failed.
		/// </summary>
		[AttachBinderData("生成失败")]
		Fail = 4
	}

	/// <summary>
	/// Zero is the unset type.
	/// </summary>
	public enum ReportType
	{
		/// <summary>
		/// Unset type.
		/// </summary>
		None = 0,
		/// <summary>
		/// Account report.
		/// </summary>
		[AttachBinderData("账户报告")]
		DataReport_Account = 1,
		/// <summary>
		/// Plan report.
		/// </summary>
		[AttachBinderData("计划报告")]
		DataReport_Plan = 2,
		/// <summary>
		/// Group report.
		/// </summary>
		[AttachBinderData("推广组报告")]
		DataReport_Group = 3,
		/// <summary>
		/// Keyword report.
		/// </summary>
		[AttachBinderData("关键词报告")]
		DataReport_Keyword = 4,
		/// <summary>
		/// Idea report.
		/// </summary>
		[AttachBinderData("创意报告")]
		DataReport_Idea = 5,
		/// <summary>
		/// Region report.
		/// </summary>
		[AttachBinderData("地域报告")]
		DataReport_Region = 6,
		/// <summary>
		/// Query word report.
		/// </summary>
		[AttachBinderData("搜索词报告")]
		DataReport_Queryword = 7,
		/// <summary>
		/// Invalid click report.
		/// </summary>
		[AttachBinderData("无效点击报告")]
		DataReport_InvalidClick = 8,
		/// <summary>
		/// Hitline and Quality share one label, so the label cannot be mapped back to a single
		/// member.
		/// </summary>
		[AttachBinderData("撞线报告")]
		DataReport_Hitline = 9, 
		/// <summary>
		/// Same label as DataReport_Hitline.
		/// </summary>
		[AttachBinderData("撞线报告")]
		DataReport_Quality = 10,
		/// <summary>
		/// Optimisation report written as a document (an optimisation report's type until set).
		/// </summary>
		CreateWord = 11

	}
	/// <summary>
	/// Zero means no type filter.
	/// </summary>
	public enum ReportTypeSearch
	{
		/// <summary>
		/// No limit.
		/// </summary>
		[AttachBinderData("不限")]
		All = 0,
		/// <summary>
		/// Account optimisation report.
		/// </summary>
		[AttachBinderData("账户优化报告")]
		OptimizeReport = 1,
		/// <summary>
		/// Basic data report.
		/// </summary>
		[AttachBinderData("基础数据报告")]
		DataReport = 2,
	}
}
