using Privonex.Login.Model;

namespace Editor.Application.Interface
{
	// Token: 0x020000BC RID: 188
	// (Invoke) Token: 0x06000C57 RID: 3159
	public delegate void MenuSettingChangedEventHandler(AppSetting aSetting);
}
