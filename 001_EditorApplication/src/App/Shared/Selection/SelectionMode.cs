using System;

namespace App.Shared.Selection
{
	// Token: 0x02000045 RID: 69
	internal enum SelectionMode
	{
		// Token: 0x040000DB RID: 219
		Single,
		// Token: 0x040000DC RID: 220
		Multiple
	}
}
