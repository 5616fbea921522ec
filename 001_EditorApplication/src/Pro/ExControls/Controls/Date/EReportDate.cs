namespace Pro.ExControls.Controls.Date
{
	// Token: 0x020002EB RID: 747
	public enum EReportDate
	{
		// Token: 0x04000783 RID: 1923
		None,
		// Token: 0x04000784 RID: 1924
		Today,
		// Token: 0x04000785 RID: 1925
		Yestoday,
		// Token: 0x04000786 RID: 1926
		ThreeDays,
		// Token: 0x04000787 RID: 1927
		SevenDays,
		// Token: 0x04000788 RID: 1928
		ThirtyDays,
		// Token: 0x04000789 RID: 1929
		PreWeek,
		// Token: 0x0400078A RID: 1930
		PreMonth,
		// Token: 0x0400078B RID: 1931
		UserSelf
	}
}
