using System.Windows.Controls;

namespace Editor.Application.Interface
{
	// Token: 0x0200010D RID: 269
	public interface IMenu
	{
		// Token: 0x06000BAC RID: 2988
		UserControl GetContent();

		// Token: 0x1400002B RID: 43
		// (add) Token: 0x06000BAD RID: 2989
		// (remove) Token: 0x06000BAE RID: 2990
		event MenuSettingChangedEventHandler SettingChanged;
	}
}
