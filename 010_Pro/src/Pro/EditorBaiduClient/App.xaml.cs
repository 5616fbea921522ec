using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using Editor.BLL.Factory;
using Prilarix.Common;
using Prilarix.Common.Encryptor;
using Privonex.AdSDK.Common;
using Privonex.Login.Manager;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.User;
using Pro.EditorBaiduEnterprise.Config;
using Pro.EditorBaiduEnterprise.Manager;

namespace Pro.EditorBaiduClient
{
	/// <summary>
	/// App.xaml 的交互逻辑
	/// </summary>
	public class App : Application
	{
		private System.Threading.Mutex m_Mutex;

		private bool contentLoaded;

		public App()
		{
			try
			{
				ProductConfig.ExecProductType = EProduct.Editor_Baidu;
				ProductConfig.EditType = EProduct.Editor_Baidu;
				ProductConfig.ShellProductType = EProduct.参数词_Baidu;
				ProductConfig.ContainProducts = new List<EProduct>
				{
					ProductConfig.ShellProductType,
					ProductConfig.EditType
				};
				ProductConfig.LogonWayType = ELogonWayType.SelfLogon;
				ProductConfig.ProductMutexCode = StringLookup.StringTable.Get(0);
				ProductConfig.UpdateConfigName = Pro.Common.Configs.URLConfigs.EditorBaidu_UpdateConfigName;
				base.DispatcherUnhandledException += App_DispatcherUnhandledException;
				AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
				bool createdNew;
				m_Mutex = new System.Threading.Mutex(true, ProductConfig.ProductMutexCode, out createdNew);
				if (!createdNew)
				{
					m_Mutex.Close();
					m_Mutex = null;
				}
			}
			catch (Exception ex)
			{
				LoggingHelpers.LogProvider.GetParentLogger().Print.Error(ex);
			}
		}

		protected override void OnStartup(StartupEventArgs e)
		{
			try
			{
				bool isShowTrack = false;
				bool isShowAdTrack = false;
				string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringLookup.StringTable.Get(76));
				if (File.Exists(path))
				{
					var iniFileHelper = new IniFileHelper(path);
					if (iniFileHelper != null)
					{
						isShowTrack = iniFileHelper.ReadBool(StringLookup.StringTable.Get(110), StringLookup.StringTable.Get(124), defaultValue: false);
						isShowAdTrack = iniFileHelper.ReadBool(StringLookup.StringTable.Get(110), StringLookup.StringTable.Get(146), defaultValue: false);
					}
				}
				EditorTrackingManager.ShowTrack = isShowTrack;
				LoginTrackingManager.ShowTrack = isShowTrack;
				AdTrackingManager.ShowTrack = isShowAdTrack;
				base.OnStartup(e);
				if (e.Args != null && e.Args.Length != 0)
				{
					string arg = e.Args[0];
					ResSessionDescript resSessionDescript = MyJson.Deserialize<ResSessionDescript>(MyEncryptor.Local.MyDecryption(arg));
					ProductConfig.PlatResSession = resSessionDescript;
					ApiConfigSet.SetSessionId(resSessionDescript.SessionID, resSessionDescript.Accesstoken);
					ApiConfigSet.SdkProid = ProductConfig.ExecProductType;
					string arg2 = e.Args[1];
					UserManager.CurrrentUser = MyJson.Deserialize<MUserCache>(MyEncryptor.Local.MyDecryption(arg2));
					ProductConfig.LogonWayType = ELogonWayType.WorkbenchLogon;
					ProductConfig.ContainProducts = new List<EProduct>
					{
						ProductConfig.ShellProductType,
						ProductConfig.EditType
					};
				}
			}
			catch (Exception ex)
			{
				var logParent = LoggingHelpers.LogProvider.GetParentLogger();
				var logger = logParent.Print;
				Exception e2 = ex;
				logger.Error(e2);
			}
		}

		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			try
			{
				if (e.ExceptionObject is Exception e2)
				{
					LogUnhandledException(e2);
				}
			}
			catch (Exception e3)
			{
				LogUnhandledException(e3);
			}
		}

		private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			try
			{
				LogUnhandledException(e.Exception);
				e.Handled = true;
			}
			catch (Exception e2)
			{
				LogUnhandledException(e2);
			}
		}

		private void LogUnhandledException(Exception e)
		{
			var logParent = LoggingHelpers.LogProvider.GetParentLogger();
			var logger = logParent.Print;
			string message = StringLookup.StringTable.Get(164);
			Exception e2 = e;
			logger.Error(message, e2);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				base.StartupUri = new System.Uri(StringLookup.StringTable.Get(182), System.UriKind.Relative);
				System.Uri resourceLocator = new System.Uri(StringLookup.StringTable.Get(290), System.UriKind.Relative);
				System.Windows.Application.LoadComponent((object)this, resourceLocator);
			}
		}

		[STAThread]
		[DebuggerNonUserCode]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public static void Main()
		{
			var app = new App();
			app.InitializeComponent();
			app.Run();
		}
	}
}
