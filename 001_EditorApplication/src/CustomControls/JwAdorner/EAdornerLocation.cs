namespace Editor.Application.CustomControls.JwAdorner
{
	// Token: 0x02000096 RID: 150
	public enum EAdornerLocation
	{
		// Token: 0x040001B4 RID: 436
		TopRight,
		// Token: 0x040001B5 RID: 437
		BottomRight,
		// Token: 0x040001B6 RID: 438
		TopLeft,
		// Token: 0x040001B7 RID: 439
		BottomLeft
	}
}
