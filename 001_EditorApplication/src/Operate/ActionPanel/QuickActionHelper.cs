/*
 * Sets up a quick-action panel. Construction chooses which button group is visible from the logon
 * type, shows or hides the import and export red dots from the saved editor settings, and
 * subscribes the click handlers. Each action handler then follows the same gate order: a general
 * check, a non-null current database key, and a permission check specific to the action. Only
 * after all three does it open a dialog or run an import, export, upload or download command on
 * that key. Pressing the import or export button box clears its red dot and saves that change.
 * Exceptions in setup and in every handler are logged and swallowed.
 */
using System;
using System.Windows;
using Editor.Domain.Config;
using Editor.Application.Manager;
using Editor.BLL.Factory;
using Privonex.MainSDK.V2.MyEnums;
using Editor.Application.ImportExport.Import;
using Editor.Domain.Common;
using Editor.Application.Command;
using Editor.Application.ImportExport.Export;
using AppLogging;
using ResourceStrings;
namespace Editor.Application.Operate.ActionPanel
{
	public class QuickActionHelper
	{
		/// <summary>
		/// The panel whose named elements are shown or hidden and whose buttons get the handlers;
		/// it must be assigned before initialize runs, since initialize reads it directly.
		/// </summary>
		public QuickAction mControl;

		public QuickActionHelper(QuickAction aControl)
		{
			try
			{
				mControl = aControl;
				initialize();
			}
			catch (Exception ex)
			{
				// A failure is only logged, so the helper still exists, but its panel may be left
				// partly configured.
				LoggerHost.Log.Print.Error((object)ex);
			}
		}

		private void initialize()
		{
			try
			{
				// Only PlatAccount shows the platform group; any other logon type shows the
				// enterprise group.
				if (EditorConfig.LogonWayType == ELogonWayType.PlatAccount)
				{
					mControl.StackPanel_ForPlatform.Visibility = Visibility.Visible;
					mControl.StackPanel_ForEnterprise.Visibility = Visibility.Collapsed;
				}
				else
				{
					mControl.StackPanel_ForPlatform.Visibility = Visibility.Collapsed;
					mControl.StackPanel_ForEnterprise.Visibility = Visibility.Visible;
				}
				// When no settings can be loaded, a default settings object decides whether the
				// dots are shown.
				var settings = EditorSettingManager.LoadEditorSettings();
				if (settings == null)
				{
					settings = new Domain.Setting.AutoHybridCloudSettings();
				}
				if (settings.ShowRedEllipsExport)
				{
					mControl.RedEllips_Export.Visibility = Visibility.Visible;
				}
				else
				{
					mControl.RedEllips_Export.Visibility = Visibility.Collapsed;
				}
				if (settings.ShowRedEllipsImport)
				{
					mControl.RedEllips_Import.Visibility = Visibility.Visible;
				}
				else
				{
					mControl.RedEllips_Import.Visibility = Visibility.Collapsed;
				}
				// The platform and enterprise export buttons share one handler, as do the two
				// import buttons. Subscription comes after the settings load, so an exception
				// there leaves every button without a handler.
				mControl.button_Download.Click += OnDownloadClick;
				mControl.button_ExportForPlatform.Click += OnExportClick;
				mControl.button_Export.Click += OnExportClick;
				mControl.Button_ExportBak.Click += OnExportBackupClick;
				mControl.button_ImportForPlatform.Click += OnImportClick;
				mControl.button_Import.Click += OnImportClick;
				mControl.Button_ImportBak.Click += OnImportBackupClick;
				mControl.button_Upload.Click += OnUploadClick;
				// PreviewMouseDown tunnels from the box down to its children, so a press on any
				// button inside the box also clears the dot.
				mControl.ButtonBox_Import.PreviewMouseDown += OnImportBoxPreviewMouseDown;
				mControl.ButtonBox_Export.PreviewMouseDown += OnExportBoxPreviewMouseDown;
			}
			catch (Exception ex)
			{
				LoggerHost.Log.Print.Error((object)ex);
			}
		}

		private void OnImportBoxPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			try
			{
				var settings = EditorSettingManager.LoadEditorSettings();
				if (settings == null)
				{
					settings = new Domain.Setting.AutoHybridCloudSettings();
				}
				// Settings are written only when the flag was still set, so later presses cause no
				// save; the dot is collapsed in either case.
				if (settings.ShowRedEllipsImport)
				{
					settings.ShowRedEllipsImport = false;
					EditorSettingManager.SaveEditorSettings(settings);
				}
				mControl.RedEllips_Import.Visibility = Visibility.Collapsed;
			}
			catch (Exception ex)
			{
				LoggerHost.Log.Print.Error(ResourceStrings.StringTable.GetString(51176), ex);
			}
		}

		private void OnExportBoxPreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			try
			{
				var settings = EditorSettingManager.LoadEditorSettings();
				if (settings == null)
				{
					settings = new Domain.Setting.AutoHybridCloudSettings();
				}
				if (settings.ShowRedEllipsExport)
				{
					settings.ShowRedEllipsExport = false;
					EditorSettingManager.SaveEditorSettings(settings);
				}
				mControl.RedEllips_Export.Visibility = Visibility.Collapsed;
			}
			catch (Exception ex)
			{
				LoggerHost.Log.Print.Error(ResourceStrings.StringTable.GetString(51246), ex);
			}
		}

		private void OnImportBackupClick(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				// The click is tracked before any check, so it is recorded even when a later check
				// stops the action.
				EditorTrackingManager.Click(EModuleCodeV2.backup_current_db_in, 2038000L, ResourceStrings.StringTable.GetString(51316), "", aAsync: true);
				if (!CheckManager.GeneralCheck())
				{
					return;
				}
				// A missing database key ends the action without a message, unlike the permission
				// check below, which shows one.
				if (MainManager.CurrentDBKey == null)
				{
					return;
				}
				if (!CheckManager.Permission_BackData(null, isShowMessage: true))
				{
					return;
				}
				var importFromCloud = new ImportFromCloud();
				importFromCloud.Owner = System.Windows.Application.Current.MainWindow;
				importFromCloud.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				importFromCloud.ShowDialog();
				// If mReturn is null after the dialog closes, no backup is imported.
				CloudBackupModel mReturn = importFromCloud.mReturn;
				if (mReturn != null)
				{
					ImportCommand.ImportFromBackup(MainManager.CurrentDBKey, mReturn);
				}
			}
			catch (Exception ex)
			{
				LoggerHost.Log.Print.Error(ResourceStrings.StringTable.GetString(51334), ex);
			}
		}

		private void OnExportBackupClick(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				EditorTrackingManager.Click(EModuleCodeV2.backup_current_db_in, 2039000L, ResourceStrings.StringTable.GetString(51382), "", aAsync: true);
				if (!CheckManager.GeneralCheck())
				{
					return;
				}
				if (MainManager.CurrentDBKey == null)
				{
					return;
				}
				if (!CheckManager.Permission_BackData(null, isShowMessage: true))
				{
					return;
				}
				var uploadBackupWindow = new UploadBackupWindow(MainManager.CurrentDBKey);
				uploadBackupWindow.Owner = System.Windows.Application.Current.MainWindow;
				uploadBackupWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				uploadBackupWindow.ShowDialog();
				var remarkContent = uploadBackupWindow.mReturnName;
				// A null or empty name returned by the dialog means no backup export.
				if (!string.IsNullOrEmpty(remarkContent))
				{
					ExportCommand.ExportBackup(MainManager.CurrentDBKey, remarkContent);
				}
			}
			catch (Exception ex)
			{
				LoggerHost.Log.Print.Error(ResourceStrings.StringTable.GetString(51400), ex);
			}
		}

		private void OnUploadClick(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				if (!CheckManager.GeneralCheck())
				{
					return;
				}
				if (MainManager.CurrentDBKey == null)
				{
					return;
				}
				if (!CheckManager.Permission_IsUpload(null, isShowMessage: true))
				{
					return;
				}
				UploadCommand.UploadCurrent(MainManager.CurrentDBKey);
			}
			catch (Exception ex)
			{
				// Upload, import, export and download errors are logged without a resource
				// message, unlike the backup handlers.
				LoggerHost.Log.Print.Error(ex);
			}
		}

		private void OnImportClick(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				if (!CheckManager.GeneralCheck())
				{
					return;
				}
				if (MainManager.CurrentDBKey == null)
				{
					return;
				}
				if (!CheckManager.Permission_Import(null, isShowMessage: true))
				{
					return;
				}
				ImportCommand.ImportFile(MainManager.CurrentDBKey);
			}
			catch (Exception ex)
			{
				LoggerHost.Log.Print.Error(ex);
			}
		}

		private void OnExportClick(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				if (!CheckManager.GeneralCheck())
				{
					return;
				}
				if (MainManager.CurrentDBKey == null)
				{
					return;
				}
				if (!CheckManager.Permission_Export(null, isShowMessage: true))
				{
					return;
				}
				var accountExportWindow = new AccountExportWindow(MainManager.CurrentDBKey);
				accountExportWindow.Owner = System.Windows.Application.Current.MainWindow;
				accountExportWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				accountExportWindow.ShowDialog();
				// When ReturnResult is false, the window's ReturnData is not used and nothing is
				// exported.
				if (!accountExportWindow.ReturnResult)
				{
					return;
				}
				var returnData = accountExportWindow.ReturnData;
				ExportCommand.ExportData(MainManager.CurrentDBKey, returnData);
			}
			catch (Exception ex)
			{
				LoggerHost.Log.Print.Error(ex);
			}
		}

		private void OnDownloadClick(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				if (!CheckManager.GeneralCheck())
				{
					return;
				}
				// Download needs only the general check and a current key; no permission check is
				// made here.
				if (MainManager.CurrentDBKey != null)
				{
					DownloadCommand.ShowDownloadSelect(MainManager.CurrentDBKey, System.Windows.Application.Current.MainWindow);
				}
			}
			catch (Exception ex)
			{
				LoggerHost.Log.Print.Error(ex);
			}
		}
	}
}
