namespace Editor.Application.CustomControls.JwSearchTextBox
{
	// Token: 0x020000B6 RID: 182
	public enum ESearchStyle
	{
		// Token: 0x04000206 RID: 518
		Default,
		// Token: 0x04000207 RID: 519
		NoBorder
	}
}
