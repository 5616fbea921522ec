namespace App.Shared.Options
{
	// Token: 0x02000047 RID: 71
	internal enum OptionalSetting
	{
		// Token: 0x040000E8 RID: 232
		None
	}
}
