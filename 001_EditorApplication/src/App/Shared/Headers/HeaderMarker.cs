namespace App.Shared.Headers
{
	// Token: 0x0200004D RID: 77
	internal enum HeaderMarker
	{
		// Token: 0x040000EA RID: 234
		Header = -1
	}
}
