using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Pro.ReportShenmaClient.Controls.Account.Cloud
{
	public class AccountCountLimit : Report.ExControls.Windows.PopupWindow, IComponentConnector
	{
		private Privonex.MainSDK.Models.ResGetInfo accountInfo;

		internal TextBlock TextBlock_Desc;

		internal Button Button_Add;

		internal Button Button_OK;

		private bool contentLoaded;

		public AccountCountLimit(Privonex.MainSDK.Models.ResGetInfo aInfo)
		{
			this.accountInfo = new Privonex.MainSDK.Models.ResGetInfo();
			this.accountInfo = aInfo;
			this.InitializeComponent();
			this.InitView();
		}

		private void InitView()
		{
			try
			{
				Privonex.MainSDK.V2.TrackManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCode.券账户明细, 6L, "设置账户锁定时间", "");
				int accTotal = this.accountInfo.GetPerByPT(Privonex.MainSDK.V2.MyEnums.EPlatform.神马).AccTotal;
				this.TextBlock_Desc.Text = string.Format("[您当前神马账户数：{0}]", accTotal);
				this.Button_Add.Click += this.OnAddClick;
				this.Button_OK.Click += this.OnOkClick;
			}
			catch (Exception exception)
			{
				LogHelpers.AppLogger.Log.Print.Error(exception);
			}
		}

		private void OnOkClick(object sender, RoutedEventArgs e)
		{
			base.Close();
		}

		private void OnAddClick(object sender, RoutedEventArgs e)
		{
			Privonex.MainSDK.V2.TrackManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCode.券账户明细, 7L, "提升账户量级-神马", "");
			Process.Start(string.Format("https://portal.example/api/sellerv2.html?platform={0}&source=customer_center", "san"));
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				Application.LoadComponent(this, new Uri("/Pro.ReportShenma;component/client/controls/account/cloud/accountcountlimit.xaml", UriKind.Relative));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					this.TextBlock_Desc = (TextBlock)target;
					break;
				case 2:
					this.Button_Add = (Button)target;
					break;
				case 3:
					this.Button_OK = (Button)target;
					break;
				default:
					contentLoaded = true;
					break;
			}
		}
	}
}
