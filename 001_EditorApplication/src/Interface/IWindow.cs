using System.Windows.Controls;

namespace Editor.Application.Interface
{
	// Token: 0x0200010C RID: 268
	public interface IWindow
	{
		// Token: 0x06000BA8 RID: 2984
		void ShowContent(UserControl aContent);

		// Token: 0x06000BA9 RID: 2985
		void SetOptionMenu(IMenu aMenu);

		// Token: 0x06000BAA RID: 2986
		void ToClose(bool aLoginResult);

		// Token: 0x06000BAB RID: 2987
		void ToHide(bool aLoginResult);
	}
}
