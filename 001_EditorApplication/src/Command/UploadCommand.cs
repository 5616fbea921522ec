/*
 * Starts an upload of editor data for one chosen data type. Each entry method records a tracking
 * click and, for most types, confirms that the account's login status is Normal before handing off
 * to RunUploadTask. RunUploadTask stops guests with a notice dialog and decides from settings and
 * config whether a parameter check is needed. It then creates an upload command whose body is
 * Worker and shows it through a modal progress bar. Worker optionally runs eight CheckPara calls
 * against that task, reports completion, and then opens the UploadWindow with the selected type,
 * identifiers and subset flag.
 */
using AppLogging;
using Editor.BLL;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using EditorDB = Editor.BLL.EditorDB;

namespace Editor.Application.Command
{
    /// <summary>
    /// All members are static, so no state is kept between uploads; each call builds its own task
    /// and windows.
    /// </summary>
    public class UploadCommand
    {
        /// <summary>
        /// 上传数据
        /// </summary>
        internal static void UploadCurrent(DBKey Key)
        {
            // Uploads the whole account: the tracking label uses the Account data type, and the
            // later steps only run after the login check passes.
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Account.GetAttachBinderData(), Key.Key, true);

                // Key.Key is converted to a long account id for the status check. Any status other
                // than Normal ends the call quietly, after the tracking click has already been
                // recorded.
                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                // A null UUID list and a subset flag of true are passed, and Worker hands both
                // unchanged to UploadSelectInfo and the UploadWindow constructor.
                RunUploadTask(Key, Domain.CommEnum.EDataType.Account, null, true);
            }
            catch (Exception ex)
            {
                // Failures in tracking, the status check or starting the upload are logged and not
                // rethrown, so the caller cannot tell that nothing happened.
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Uploads Plan data for the given identifiers. IsUploadSingle both selects the tracking
        /// label and becomes the subset flag passed on to RunUploadTask.
        /// </summary>
        internal static void UploadDataTypeTwo(DBKey Key, List<long> UUID, bool IsUploadSingle)
        {
            try
            {
                //埋点统计
                if (IsUploadSingle)
                {
                    // The "_本段" suffix separates single-section uploads from full ones in the
                    // tracking data; both branches otherwise send the same module code and id.
                    Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Plan.GetAttachBinderData() + "_本段", Key.Key, true);
                }
                else
                {
                    Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Plan.GetAttachBinderData(), Key.Key, true);
                }

                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.Plan, UUID, IsUploadSingle);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Handles Group data the same way as UploadDataTypeTwo, except that no login-status check
        /// is made before RunUploadTask runs.
        /// </summary>
        internal static void UploadDataTypeThree(DBKey Key, List<long> UUID, bool IsUploadSingle)
        {
            try
            {
                if (IsUploadSingle)
                {
                    Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Group.GetAttachBinderData() + "_本段", Key.Key, true);
                }
                else
                {
                    Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Group.GetAttachBinderData(), Key.Key, true);
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.Group, UUID, IsUploadSingle);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Keyword upload records the click and goes straight to RunUploadTask with the subset flag
        /// false; no login-status check is made here.
        /// </summary>
        internal static void UploadDataTypeFive(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Keyword.GetAttachBinderData(), Key.Key, true);

                RunUploadTask(Key, Domain.CommEnum.EDataType.Keyword, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Sublink upload, gated on a Normal login status; the subset flag is always false.
        /// </summary>
        internal static void UploadDataTypeFour(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar +Editor.Domain.CommEnum.EDataType.Sublink.GetAttachBinderData(), Key.Key, true);


                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.Sublink, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Guides upload with no login-status check; RunUploadTask still blocks guest sessions.
        /// </summary>
        internal static void UploadDataTypeSix(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Guides.GetAttachBinderData(), Key.Key, true);

                RunUploadTask(Key, Domain.CommEnum.EDataType.Guides, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Lists upload. This method and the Ten to Sixteen variants below, except Fourteen,
        /// require a Normal login status before any dialog opens.
        /// </summary>
        internal static void UploadDataTypeSeven(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Lists.GetAttachBinderData(), Key.Key, true);

                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.Lists, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        internal static void UploadDataTypeTen(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Links.GetAttachBinderData(), Key.Key, true);

                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.Links, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        internal static void UploadDataTypeEleven(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.ShortGuides.GetAttachBinderData(), Key.Key, true);

                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.ShortGuides, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Thirteen and Twelve differ only in the data type passed on: mobile versus PC short
        /// sublinks.
        /// </summary>
        internal static void UploadDataTypeThirteen(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.MobileShortSublinks.GetAttachBinderData(), Key.Key, true);

                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.MobileShortSublinks, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        internal static void UploadDataTypeTwelve(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.PCShortSublinks.GetAttachBinderData(), Key.Key, true);

                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.PCShortSublinks, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// Idea upload skips the login-status check, unlike most of its neighbours, and goes
        /// straight to RunUploadTask.
        /// </summary>
        internal static void UploadDataTypeFourteen(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Idea.GetAttachBinderData(), Key.Key, true);

                RunUploadTask(Key, Domain.CommEnum.EDataType.Idea, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        internal static void UploadDataTypeFifteen(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Windows.GetAttachBinderData(), Key.Key, true);

                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.Windows, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }

        internal static void UploadDataTypeSixteen(DBKey Key, List<long> UUID)
        {
            try
            {
                //埋点统计
                Editor.BLL.Factory.EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.Editor, 2011000L, ModuleNames.Tracking_Editor_WorkBar + Editor.Domain.CommEnum.EDataType.Phone.GetAttachBinderData(), Key.Key, true);

                if (Editor.BLL.Factory.AccountManager.CheckClientLoginStatus(MyConvert.ToLong(Key.Key), true) != Privonex.Loginapi.MyEnum.ELoginApiStatus.Normal)
                {
                    return;
                }
                RunUploadTask(Key, Domain.CommEnum.EDataType.Phone, UUID, false);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error(ex);
            }
        }


        /// <summary>
        /// 上传进度
        /// </summary>
        internal static void RunUploadTask(DBKey Key, Domain.CommEnum.EDataType Type, List<long> UUID, bool IsUploadSubset = false)
        {
            // Every upload path passes through here. UUID is null for an account upload, and
            // IsUploadSubset defaults to false when omitted.
            try
            {
                // Guest sessions see a modal notice and get no task; the method returns once that
                // dialog closes.
                if (Editor.Application.Manager.MainManager.IsGuest())
                {
                    new Editor.Application.NoticeWindow.CheckGuest()
                    {
                        Owner = System.Windows.Application.Current.MainWindow,
                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                    }.ShowDialog();
                    return;
                }

                //默认开启登录验证，3.0.2360版本暂时关闭掉，以免用户本地使用到，
                //需要开启设置
                bool IsNeedLoginCheck = false;

                // A null result is replaced with a default EditorSets so that the ChangeTrackCheck
                // read below does not dereference null.
                var EditorSettings = Editor.Application.Manager.EditorSettingManager.LoadEditorSets();
                if (EditorSettings == null)
                {
                    EditorSettings = new Editor.Domain.Setting.EditorSets();
                }

                // Outside the IsConv configuration the flag stays false, and Worker skips all
                // parameter checks. Inside it, a ChangeTrackCheck of 0 asks the user through
                // TrackCheckTips. Any other value defers to EditorConfig.TrackCheck, where 0 means
                // no check and any other value means check.
                if (EditorConfig.IsConv)
                {
                    //如果是用户设置，且用户改变过选择，走此逻辑
                    if (EditorSettings.ChangeTrackCheck == 0)
                    {
                        var tr = new Editor.Application.NoticeWindow.TrackCheckTips()
                        {
                            Owner = System.Windows.Application.Current.MainWindow,
                            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                        };
                        tr.ShowDialog();
                        // The tips dialog is modal, so ReturnData is read only after the user
                        // closes it.
                        IsNeedLoginCheck = tr.ReturnData;
                    }
                    else //如果是默认设置，或者用户设置，且没有改变过选择，走此逻辑
                    {
                        //默认不需要检测
                        if (EditorConfig.TrackCheck == 0)
                            IsNeedLoginCheck = false;
                        //需要检测
                        else
                            IsNeedLoginCheck = true;
                    }
                }


                // Worker is registered as the body of an Upload task named 上传. If CreateCommand
                // returns null, the method ends without showing any window.
                var task = Editor.Application.Manager.CommandManager.CreateCommand(Key, "上传", Worker, Domain.CommEnum.ETaskType.Upload, true);
                if (task != null)
                {
                    //显示进度
                    var tw = new Application.CustomControls.CustomProgressBar.TaskProgressBar(task, true, false, false);
                    // Worker reads its arguments by position as Key, Type, UUID, IsUploadSubset
                    // and IsNeedLoginCheck, so keep this argument list in that same order.
                    tw.ShowDialog(Key, Type, UUID, IsUploadSubset, IsNeedLoginCheck);
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("工程上传异常", ex);
            }
        }

        /// <summary>
        /// 任务
        /// </summary>
        private static void Worker(TaskCommand task, params object[] obj)
        {
            //① 数据绑定

            var Key = obj[0] as DBKey;
            // Key and UUID use as, so a wrong type yields null. The direct casts for Type and the
            // two flags throw on a wrong type or null, and an array with fewer than five entries
            // throws as well. These reads sit outside the try, so such a failure skips the
            // completion call and the upload window.
            var Type = (Domain.CommEnum.EDataType)obj[1];
            var UUID = obj[2] as List<long>;
            var IsUploadSubset = (bool)obj[3];
            var IsNeedLoginCheck = (bool)obj[4];
            try
            {
                // When no check is requested, the progress bar gets no maximum and Worker goes
                // directly to completion.
                if (IsNeedLoginCheck)
                {
                    //初始化进度条
                    task.MaxValue = 8;

                    //以下代码不能循环
                    int index = 1;
                    // All eight CheckPara calls share the task and receive index, which starts at
                    // 1 and goes through MyTools.CountIncrement between calls. MaxValue 8 equals
                    // the number of calls, so adding or removing a check means changing both.
                    EditorDB.BKeyword.CheckPara(Key, task, index); MyTools.CountIncrement(ref index);
                    EditorDB.BIdea.CheckPara(Key, task, index); MyTools.CountIncrement(ref index);
                    EditorDB.BWindows.CheckPara(Key, task, index); MyTools.CountIncrement(ref index);
                    EditorDB.BGuides.CheckPara(Key, task, index); MyTools.CountIncrement(ref index);
                    EditorDB.BLists.CheckPara(Key, task, index); MyTools.CountIncrement(ref index);
                    EditorDB.BLinks.CheckPara(Key, task, index); MyTools.CountIncrement(ref index);
                    EditorDB.BPCShortSublinks.CheckPara(Key, task, index); MyTools.CountIncrement(ref index);
                    // These eight data types are checked whatever Type was selected; Plan, Group,
                    // Sublink, Account and the other types have no check of their own here.
                    EditorDB.BShortGuides.CheckPara(Key, task, index);

                    // Reached only when every check returns without throwing; an exception from
                    // any CheckPara skips it and goes to the catch.
                    Editor.Application.Manager.MainManager.ToDisplayCenter(Key);
                }

                //设置成功
                task.Complate(true, null, "处理上传数据成功！", 0);
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("工程上传检测异常", ex);
                // The failure path also passes true as the first argument and differs from success
                // only in its message, so the cause is found in the logged exception.
                task.Complate(true, null, "处理上传数据失败！", 0);
            }
            finally
            {
                // The finally block opens the upload window after both success and a logged
                // failure, through InvokeOnCheck on System.Windows.Application.Current.
                InvokeHelper.InvokeOnCheck(System.Windows.Application.Current, () =>
                {
                    //调用上传窗口
                    var uw = new Application.Online.Upload.UploadWindow(Key, new Domain.Common.Upload.UploadSelectInfo() { DataType = Type, UUID = UUID }, IsUploadSubset)
                    {
                        Owner = System.Windows.Application.Current.MainWindow,
                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                    };
                    // ShowDialog blocks until the upload window closes, so the invoked delegate
                    // does not return before then.
                    uw.ShowDialog();
                });
            }
        }

    }
}
