namespace Editor.Application.CustomControls.CustomTreeView
{
	// Token: 0x02000094 RID: 148
	public enum CustomTreeMousePost
	{
		// Token: 0x040001AD RID: 429
		Header = -1,
		// Token: 0x040001AE RID: 430
		UpLimit = -2,
		// Token: 0x040001AF RID: 431
		DownLimit = -3
	}
}
