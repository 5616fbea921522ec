namespace App.Shared.Choices
{
	// Token: 0x0200004F RID: 79
	internal enum CancelChoice
	{
		// Token: 0x040000EB RID: 235
		Cancel = 2
	}
}
