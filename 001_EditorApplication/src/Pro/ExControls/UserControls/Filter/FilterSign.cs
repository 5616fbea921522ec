using Pro.Common;

namespace Pro.ExControls.UserControls.Filter
{
	// Token: 0x02000338 RID: 824
	public enum FilterSign
	{
		// Token: 0x04000836 RID: 2102
		[AttachBinderData("无设置")]
		None = 0,
		// Token: 0x04000837 RID: 2103
		[AttachBinderData("等于")]
		Equal,
		// Token: 0x04000838 RID: 2104
		[AttachBinderData("属于")]
		Contain,
		// Token: 0x04000839 RID: 2105
		[AttachBinderData("不属于")]
		NotContain,
		// Token: 0x0400083A RID: 2106
		[AttachBinderData("包含")]
		Like,
		// Token: 0x0400083B RID: 2107
		[AttachBinderData("不包含")]
		NotLike,
		// Token: 0x0400083C RID: 2108
		[AttachBinderData("大于")]
		Greater,
		// Token: 0x0400083D RID: 2109
		[AttachBinderData("小于")]
		Lesser,
		// Token: 0x0400083E RID: 2110
		[AttachBinderData("大于等于")]
		GreaterEqual,
		// Token: 0x0400083F RID: 2111
		[AttachBinderData("小于等于")]
		LesserEqual,
		// Token: 0x04000840 RID: 2112
		[AttachBinderData("某某之间")]
		BetweenAnd,
		// Token: 0x04000841 RID: 2113
		[AttachBinderData("不等于")]
		UnEqual,
		// Token: 0x04000842 RID: 2114
		[AttachBinderData("为空")]
		IsNull,
		// Token: 0x04000843 RID: 2115
		[AttachBinderData("不为空")]
		NotNull,
		// Token: 0x04000844 RID: 2116
		[AttachBinderData("不存在")]
		NotExists,
		// Token: 0x04000845 RID: 2117
		[AttachBinderData("自定义")]
		Custom,
		// Token: 0x04000846 RID: 2118
		[AttachBinderData("包含")]
		In,
		// Token: 0x04000847 RID: 2119
		[AttachBinderData("不包含")]
		NotIn
	}
}
