using System.Windows.Controls;

namespace Editor.Application.Interface
{
	// Token: 0x0200010E RID: 270
	public interface IPage
	{
		// Token: 0x06000BAF RID: 2991
		UserControl GetContent(object aData);

		// Token: 0x06000BB0 RID: 2992
		string GetName();
	}
}
