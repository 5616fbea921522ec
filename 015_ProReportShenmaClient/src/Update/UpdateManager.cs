/*
 * Checks a remote software configuration for a newer version and drives the update dialog when one
 * exists. It can start the downloaded installer and then closes the application. CheckUpdate leads
 * to StartCheck, which fetches the configuration through GetConfig and compares the assembly
 * version with its vc and vcl values. It then either shows an information-only dialog or hands
 * over to UpdateThread. StartUpdate takes the same comparison path without the check flag or the
 * information dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using Privonex.MainSDK.V2;
using Privonex.MainSDK.V2.Api;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Soft;
using LogHelpers;
using Pro.ReportShenmaClient;

namespace Pro.ReportShenmaClient.Update
{
    public class UpdateManager
    {
        /// <summary>
        /// Cache for ProgramVersion; empty means not yet read or the read failed, so the next
        /// access tries again.
        /// </summary>
        private static string _ProgramVersion = string.Empty;

        /// <summary>
        /// Set while StartCheck runs and cleared in its finally block; CheckUpdate and StartCheck
        /// return early while it is set.
        /// </summary>
        private static bool _check = false;

        public static string ProgramVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_ProgramVersion))
                {
                    try
                    {
                        _ProgramVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    }
                    catch (Exception ex)
                    {
                        AppLogger.Log.Print.Error("获取程序版本号出差", ex);
                        // An empty version makes IsUpdateCondition return false, so no update is
                        // offered on that call.
                        _ProgramVersion = string.Empty;
                    }
                }

                return _ProgramVersion;
            }
        }

        public static void CheckUpdate()
        {
            try
            {
                if (_check)
                {
                    return;
                }

                StartCheck();
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("软件检测更新出错", ex);
            }
        }

        public static void StartUpdate()
        {
            try
            {
                Soft_Config config = GetConfig();
                if (config == null)
                {
                    return;
                }

                // vcl decides whether the update is forced and vc whether there is one at all; a
                // forced flag alone starts nothing, since the vc check returns first.
                bool IsFoceUpdate = IsUpdateCondition(ProgramVersion, config.vcl);
                if (!IsUpdateCondition(ProgramVersion, config.vc))
                {
                    return;
                }

                UpdateThread(config, true, IsFoceUpdate);
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("软件开始更新出错", ex);
            }
        }

        private static void StartCheck()
        {
            try
            {
                Soft_Config softConfig = null;
                if (_check)
                {
                    return;
                }

                _check = true;

                // GetConfig runs on a background thread, but Join blocks the caller until it
                // finishes, so the remote call completes before any dialog is shown.
                Thread thread = new Thread(delegate ()
                {
                    softConfig = GetConfig();
                })
                {
                    IsBackground = true
                };
                thread.Start();
                thread.Join();

                // With no configuration the dialog is still shown, built with a null config and
                // with its warning panel hidden.
                if (softConfig == null)
                {
                    UpdateForm form = new UpdateForm(softConfig, ProgramVersion);
                    form.Panel_Tip_Warning.Visibility = Visibility.Hidden;
                    // The dialog is owned by and centered on the main window only when that window
                    // exists and is visible; otherwise it is centered on the screen.
                    if (System.Windows.Application.Current.MainWindow == null || System.Windows.Application.Current.MainWindow.Visibility != Visibility.Visible)
                    {
                        form.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    }
                    else
                    {
                        form.Owner = System.Windows.Application.Current.MainWindow;
                        form.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    }

                    form.ShowDialog();
                    return;
                }

                bool isForceUpdate = IsUpdateCondition(ProgramVersion, softConfig.vcl);
                if (!IsUpdateCondition(ProgramVersion, softConfig.vc))
                {
                    UpdateForm form2 = new UpdateForm(softConfig, ProgramVersion);
                    form2.Panel_Tip_Warning.Visibility = Visibility.Hidden;
                    if (System.Windows.Application.Current.MainWindow == null || System.Windows.Application.Current.MainWindow.Visibility != Visibility.Visible)
                    {
                        form2.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    }
                    else
                    {
                        form2.Owner = System.Windows.Application.Current.MainWindow;
                        form2.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    }

                    form2.ShowDialog();
                }
                else
                {
                    UpdateThread(softConfig, true, isForceUpdate);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("开始检测更新出错", ex);
            }
            finally
            {
                // Runs on every exit, including after an exception, so a later call can start a
                // new check.
                _check = false;
            }
        }

        private static void UpdateThread(Soft_Config config, bool IsUpdate, bool IsFoceUpdate)
        {
            bool isInstall = false;
            string strFullFile = string.Empty;
            // Invoke runs the body synchronously on the UI dispatcher, so the modal dialog and
            // shutdown steps happen on that thread while the caller waits.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
            {
                try
                {
                    UpdateForm form = new UpdateForm(config, ProgramVersion);
                    if (System.Windows.Application.Current.MainWindow == null || System.Windows.Application.Current.MainWindow.Visibility != Visibility.Visible)
                    {
                        form.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    }
                    else
                    {
                        form.Owner = System.Windows.Application.Current.MainWindow;
                        form.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    }

                    form.IsUpdate = IsUpdate;
                    form.IsFoceUpdate = IsFoceUpdate;
                    form.ShowDialog();
                    // A false dialog result leaves the application running; any true result closes
                    // it below, whether or not an installer was started.
                    if (!form.DialogResult.Value)
                    {
                        return;
                    }

                    isInstall = form.Install;
                    strFullFile = form.SaveFileName;
                    if (isInstall && !string.IsNullOrEmpty(strFullFile))
                    {
                        RunProcess(strFullFile);
                    }

                    // With a visible main window the two flags are cleared before that window is
                    // closed; otherwise the whole application shuts down.
                    if (System.Windows.Application.Current.MainWindow != null && System.Windows.Application.Current.MainWindow.Visibility == Visibility.Visible)
                    {
                        Config.ProductConfig.AppSetting.TipsValue = false;
                        Config.ProductConfig.AppSetting.MinimizeValue = false;
                        System.Windows.Application.Current.MainWindow.Close();
                    }
                    else
                    {
                        System.Windows.Application.Current.Shutdown();
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.Log.Print.Error("更新软件出错", ex);
                }
            }));
        }

        private static bool IsUpdateCondition(string versionNow, string versionTarget)
        {
            if (string.IsNullOrEmpty(versionNow) || string.IsNullOrEmpty(versionTarget))
            {
                return false;
            }

            Version programVersion = new Version(versionNow);
            Version targetVersion = new Version(versionTarget);
            return targetVersion > programVersion;
        }

        private static void RunProcess(string strFullFile)
        {
            try
            {
                FileInfo info = new FileInfo(strFullFile);
                // A missing file is skipped with nothing logged.
                if (info.Exists)
                {
                    Process.Start(strFullFile);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("启动应用程序出错", ex);
            }
        }

        private static Soft_Config GetConfig()
        {
            try
            {
                Result<Soft_Config> result = new SoftService().Config(new ReqConfig
                {
                    t = Privonex.MainSDK.URLConfigs.ReportShenma_UpdateConfigName
                });
                // A non-ok status is only logged; the body is still returned, and callers treat a
                // null body as no configuration.
                if (result.status != ResutStatus.ok)
                {
                    AppLogger.Log.Print.Error("获取最新软件配置失败");
                }

                return result.body;
            }
            catch (Exception ex)
            {
                AppLogger.Log.Print.Error("获取最新软件配置出错", ex);
            }

            // Reached only after an exception, so callers get null and take the no-configuration
            // path.
            return null;
        }
    }
}
