namespace Editor.Application.CustomControls.CustomTreeView
{
	// Token: 0x0200009D RID: 157
	public enum TreeViewClickType
	{
		// Token: 0x040001BB RID: 443
		Default,
		// Token: 0x040001BC RID: 444
		Checkbox,
		// Token: 0x040001BD RID: 445
		Ctrl
	}
}
