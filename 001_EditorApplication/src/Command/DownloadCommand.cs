/*
 * Opens the editor's download dialogs as modal windows centred on an owner window the caller
 * passes in. Each of the three entry points first asks AccountManager whether the client login for
 * the key is Normal and returns silently if it is not. It then builds the window inside
 * InvokeHelper.InvokeOnCheck on the current Application at Normal dispatcher priority. Any
 * exception is logged and swallowed, so callers get no failure signal.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using AppLogging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Privonex.Loginapi.MyEnum;
using Privonex.MainSDK.V2.MyEnums;
using Pro.Common;
using ResourceStrings;

namespace Editor.Application.Command
{
    public class DownloadCommand
    {
        internal static void ShowDownloadSelect(DBKey aKey, Window aOwner)
        {
            try
            {
                // The tracking click is recorded before the login check, so it is logged even when
                // no dialog opens.
                EditorTrackingManager.Click(EModuleCodeV2.Editor, 2003000L, ResourceStrings.StringTable.pJoQUjjrTna(90202),
                    aKey.Key, true);

                // aKey.Key is converted to a long for the check; any status other than Normal ends
                // the call here with nothing shown.
                if (AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aKey.Key),
                    true) != ELoginApiStatus.Normal)
                {
                    return;
                }
                // The window is built inside the callback handed to InvokeHelper together with the
                // Application and a dispatcher priority; ShowDialog blocks that callback until the
                // window closes.
                InvokeHelper.InvokeOnCheck(System.Windows.Application.Current,
                    () =>
                    {
                        new Editor.Application.Online.Download.DownloadSelect(aKey)
                        {
                            Owner = aOwner,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        }.ShowDialog();
                    }, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Uses the same login gate and display steps as ShowDownloadSelect, but opens DownloadWork
        /// with the chosen DownloadSelectInfo and records no tracking click.
        /// </summary>
        internal static void ShowDownloadWork(DBKey aKey, DownloadSelectInfo aSelectInfo, Window aOwner)
        {
            try
            {
                if (AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aKey.Key),
                    true) != ELoginApiStatus.Normal)
                {
                    return;
                }
                InvokeHelper.InvokeOnCheck(System.Windows.Application.Current,
                    () =>
                    {
                        new Editor.Application.Online.Download.DownloadWork(aKey, aSelectInfo)
                        {
                            Owner = aOwner,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        }.ShowDialog();
                    }, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Takes the same steps as ShowDownloadWork with the same arguments and opens the same
        /// DownloadWork window.
        /// </summary>
        internal static void ShowDownloadWorkAlt(DBKey aKey, DownloadSelectInfo aSelectInfo, Window aOwner)
        {
            try
            {
                if (AccountManager.CheckClientLoginStatus(MyConvert.ToLong(aKey.Key),
                    true) != ELoginApiStatus.Normal)
                {
                    return;
                }
                InvokeHelper.InvokeOnCheck(System.Windows.Application.Current,
                    () =>
                    {
                        new Editor.Application.Online.Download.DownloadWork(aKey, aSelectInfo)
                        {
                            Owner = aOwner,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        }.ShowDialog();
                    }, DispatcherPriority.Normal);
            }
            catch (Exception ex)
            {
                // Logging is the only handling, so the exception never reaches the caller.
                LoggerHost.Log.Print.Error(ex);
            }
        }
    }
}
