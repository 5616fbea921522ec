namespace Editor.Application.CustomControls.JwAdorner
{
	// Token: 0x02000097 RID: 151
	public enum EAdornerType
	{
		// Token: 0x040001B9 RID: 441
		RedPoint,
		// Token: 0x040001BA RID: 442
		New,
		// Token: 0x040001BB RID: 443
		Update
	}
}
