namespace Editor.Application.Operate.Advanced.ApplyForATrial
{
	// Token: 0x02000018 RID: 24
	public enum TerrEnum
	{
		// Token: 0x040000B6 RID: 182
		BaiDu,
		// Token: 0x040000B7 RID: 183
		DianJing,
		// Token: 0x040000B8 RID: 184
		ShenMa,
		// Token: 0x040000B9 RID: 185
		SouGou,
		// Token: 0x040000BA RID: 186
		None
	}
}
