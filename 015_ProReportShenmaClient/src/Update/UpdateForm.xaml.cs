/*
 * Shows a popup with the local version and, when a Soft_Config is given, the new version's number,
 * date and a numbered list of notes split from its vm text. IsUpdate and IsFoceUpdate are read by
 * SetData in the Loaded handler, so they must be set after construction but before the window is
 * shown. Clicking update, or loading in forced mode, queues DownLoadThread on the thread pool.
 * DownLoadThread calls HttpWebRequestFile, which feeds DownFileProgress; that callback writes the
 * response into a new .msi file through the shared _fs field and marshals progress to the controls
 * with Dispatcher.Invoke. A successful download sets Install and DialogResult, which the caller
 * can then read.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using Privonex.MainSDK;
using Privonex.MainSDK.V2.MyModels.Soft;
using Pro.Common;
using Editor.Domain.Common;
using Pro.Common.HttpRequest;
using Pro.Common.HttpRequest.Enum;
using Pro.ReportShenmaClient.Manager;
using Report.ExControls.Windows;
using System.Diagnostics;
using Pro.ReportShenmaClient.Config;
using LogHelpers;

namespace Pro.ReportShenmaClient.Update {
    /// <summary>
    /// UpdateForm.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateForm : PopupWindow {
        /// <summary>
        /// When this is null, the form shows only the current version with an OK button, and both
        /// the auto-download on load and the closing guard are skipped.
        /// </summary>
        private Soft_Config _config;

        private string _version;

        /// <summary>
        /// Read only by SetData on Loaded: true shows the update and cancel buttons, false shows
        /// only OK while still showing the new version's details.
        /// </summary>
        private bool _isUpdate = false;

        private bool _isFoceUpdate = false;

        /// <summary>
        /// Becomes true only when HttpWebRequestFile returns Success; the worker then sets
        /// DialogResult so the caller can check this flag.
        /// </summary>
        private bool _install = false;

        /// <summary>
        /// Bound to ListBox_Desc in the constructor and filled once by SetData, so items appear as
        /// they are added.
        /// </summary>
        public ObservableCollection<UpdateItem> updateSource = new ObservableCollection<UpdateItem>();

        private RequestParament _mParament;

        /// <summary>
        /// Opened by DownFileProgress on WebResponse, written on each Output and closed on Success
        /// or IOError; it carries state between the callbacks of one download.
        /// </summary>
        private FileStream _fs;

        /// <summary>
        /// Full path of the last .msi being downloaded; stays empty until the server responds.
        /// </summary>
        public string SaveFileName = string.Empty;

        public bool IsUpdate {
            get {
                return this._isUpdate;
            }
            set {
                this._isUpdate = value;
            }
        }

        public bool IsFoceUpdate {
            get {
                return this._isFoceUpdate;
            }
            set {
                this._isFoceUpdate = value;
                // Only the true case touches a control, so DownLoadThread can set false from a
                // pool thread without reaching the button.
                if(this._isFoceUpdate) {
                    this.Button_Cancle.IsEnabled=false;
                }
            }
        }

        public bool Install {
            get {
                return this._install;
            }
            set {
                this._install = value;
            }
        }

        public UpdateForm(Privonex.MainSDK.V2.MyModels.Soft.Soft_Config config,string localVersoin) {
            this._version = string.Empty;
            this.InitializeComponent();

            this._config=config;
            this._version=localVersoin;
            this.Label_Title.Content=ProductConfig.ProductName;
            // Uses the permission's names when the current permission map has an entry for this
            // product type; otherwise it falls back to the product type's attached text and hides
            // the edition label.
            if(UserManager.CurrrentPermission!=null&&UserManager.CurrrentPermission.ContainsKey(ProductConfig.ProductType)) {
                Privonex.MainSDK.Models.ResPermissions per=UserManager.CurrrentPermission[ProductConfig.ProductType];
                this.Label_Title.Content=per.PName;
                this.Label_ProductVersion.Content=per.PerName;
            } else {
                this.Label_Title.Content=ProductConfig.ProductType.GetAttachBinderData();
                this.Label_ProductVersion.Visibility=System.Windows.Visibility.Hidden;
            }
            this.Closing+=new CancelEventHandler(this.UpdateWindow_Closing);
            this.Loaded+=new RoutedEventHandler(this.UpdateWindow_Loaded);
            this.ListBox_Desc.ItemsSource=this.updateSource;
            this.Button_OK.Click+=new RoutedEventHandler(this.Button_OK_Click);
            this.Button_Cancle.Click+=new RoutedEventHandler(this.Button_Cancle_Click);
            this.Button_Update.Click+=new RoutedEventHandler(this.Button_Update_Click);
            this.Button_ShowLog.Click+=new RoutedEventHandler(this.Button_ShowLog_Click);
        }

        private void Button_ShowLog_Click(object sender, RoutedEventArgs e) {
            try {
                System.Diagnostics.Process.Start(URLConfigs.ReportShenma_UpdateConfigLogHost);
            } catch(Exception ex) {
                AppLogger.Log.Print.Error("打开日志文件错误!",ex);
            }
        }

        private void UpdateWindow_Loaded(object sender,RoutedEventArgs e) {
            try {
                this.SetData();
                // In forced mode the download starts as soon as the window loads; passing nulls
                // works because the handler never reads sender or e.
                if(this.IsFoceUpdate&&this._config!=null) {
                    this.Button_Update_Click(null,null);
                }
            } catch(Exception ex) {
                AppLogger.Log.Print.Error("",ex);
            }

        }

        private void SetData() {
            this.Label_Version.Content="当前版本 V"+this._version;

            if(this._config==null) {
                this.Panel_Tip_OK.Visibility=Visibility.Visible;
                this.Button_OK.Visibility=Visibility.Visible;
                this.Button_Cancle.Visibility=Visibility.Hidden;
                this.Button_Update.Visibility=Visibility.Hidden;

                this.Border_NewVersion.Visibility=System.Windows.Visibility.Hidden;
                return;
            }

            if(this.IsUpdate) {
                this.Border_NewVersion.Visibility=System.Windows.Visibility.Visible;
                this.Button_OK.Visibility=Visibility.Hidden;
                this.Button_Cancle.Visibility=Visibility.Visible;
                this.Button_Update.Visibility=Visibility.Visible;
            } else {
                this.Panel_Tip_OK.Visibility=Visibility.Visible;
                this.Button_OK.Visibility=Visibility.Visible;
                this.Button_Cancle.Visibility=Visibility.Hidden;
                this.Button_Update.Visibility=Visibility.Hidden;
                this.Border_NewVersion.Visibility=System.Windows.Visibility.Visible;
            }

            this.Label_New_Version.Content="当前版本 V"+_config.vc;
            this.Label_New_Date.Content=_config.vd;
            // Empty pieces are dropped, so "a||b|" yields two items numbered 1 and 2.
            String[] strUpdateArray=_config.vm.Split(new char[] {
                '|'
            },StringSplitOptions.RemoveEmptyEntries);
            if(strUpdateArray!=null&&strUpdateArray.Length>0) {
                int index=1;
                foreach(String temp in strUpdateArray) {
                    this.updateSource.Add(new UpdateItem() {
                        Index=(index),
                        Text=temp
                    });
                    index++;
                }
            }
        }

        private void Button_Update_Click(object sender,RoutedEventArgs e) {
            this.Panel_Pecent.Visibility=System.Windows.Visibility.Visible;
            this.Panel_Tip_Warning.Visibility=System.Windows.Visibility.Hidden;
            this.Button_Update.IsEnabled=false;
            // A new parameter is built on each click, so the Retry button starts a fresh request;
            // the work runs on a pool thread so the window keeps responding.
            this._mParament=new RequestParament(this._config.uu.ToLower(),RequestMethod.GET);
            ThreadPool.QueueUserWorkItem(this.DownLoadThread,_mParament);
        }

        private void UpdateWindow_Closing(object sender,System.ComponentModel.CancelEventArgs e) {
            // While a forced update is pending, every close attempt (buttons or title bar) is
            // cancelled and a warning is shown; DownLoadThread clears IsFoceUpdate on every
            // outcome, so the window can close afterwards.
            if((this.IsFoceUpdate)&&this._config!=null) {
                Label_Warning.Content="您当前操作不被允许!";
                e.Cancel=true;
                return;
            }
        }
        public void DownLoadThread(object obj) {
            RequestParament mParament=obj as RequestParament;
            if(mParament==null||string.IsNullOrEmpty(mParament.HostUrl)) {
                this.Dispatcher.Invoke((Action)(() => {
                    this.Label_Warning.Content="发生意外错误,下载错误!";
                }));
                AppLogger.Log.Print.Error("未获取到可用的下载地址!");
                return;
            }
            this.Dispatcher.Invoke((Action)(() => {
                this.Label_Warning.Content="";
            }));
            try {
                // The returned state decides the outcome, while the callback handles file writing
                // and progress as the request moves through its states.
                var request=Pro.Common.HttpRequest.HttpRequestBase.HttpWebRequestFile(mParament,this.DownFileProgress);

                if(request.State==EWebStatus.Success) {
                    this.IsFoceUpdate=false;
                    this.Install=true;
                } else {
                    this.IsFoceUpdate=this.Install=false;
                }
            } catch(Exception ex) {
                this.IsFoceUpdate=this.Install=false;
                AppLogger.Log.Print.Error("DownLoadThread出错",ex);
            } finally {
                // Runs after success, failure or exception, so the UI always ends in either the
                // finished state or the retry state.
                if(this.Install) {
                    this.Dispatcher.Invoke((Action)(() => {
                        this.Button_Update.IsEnabled=true;
                        this.Panel_Pecent.Visibility=System.Windows.Visibility.Hidden;
                        this.Panel_Download_OK.Visibility=Visibility.Visible;
                        // Setting DialogResult closes the window; the check skips it when the
                        // window no longer has a presentation source.
                        if(PresentationSource.FromVisual(this)!=null) {
                            this.DialogResult=true;
                        }
                    }));
                } else {
                    this.Dispatcher.Invoke((Action)(() => {
                        this.Button_Update.Content="重试";
                        this.Button_Update.IsEnabled=true;
                        // The IsCancle flag on the request parameter separates a user cancel from
                        // other failures, which only changes the message shown.
                        if(mParament.IsCancle) {
                            this.Label_Warning.Content="您取消了下载!";
                        } else {
                            this.Label_Warning.Content="发生意外错误,下载错误!";
                        }
                        this.Panel_Pecent.Visibility=System.Windows.Visibility.Hidden;
                        this.Panel_Download_Error.Visibility=Visibility.Visible;
                    }));
                }
            }
        }
        public void DownFileProgress(RequestHandlerEvent evt) {
            if(evt.State==ERequestState.WebResponse) {
                // Each response gets a new file, for example "V" + vc + "_" + an id from
                // GuidToLongID + ".msi" in the user temp folder, so retries never overwrite an
                // earlier file.
                SaveFileName=Path.Combine(FileManager.UserDataTempPath,"V"+this._config.vc+"_"+MyTools.GuidToLongID()+".msi");
                _fs=new FileStream(SaveFileName,FileMode.Create);
            } else if(evt.State==ERequestState.Output) {
                // Offset is used as the byte count, taken from the start of CurData.
                _fs.Write(evt.CurData,0,evt.Offset);
                // Example: 512 of 2048 bytes read sets Maximum 2048 and Value 512, and
                // 512*100/2048 rounds up to "25%".
                if(evt.ReadedBytes<=evt.TotalBytes) {
                    this.Dispatcher.Invoke((Action)(() => {
                        this.ProgressBar_Download.Maximum=Convert.ToInt32(evt.TotalBytes);
                        this.ProgressBar_Download.Value=Convert.ToInt32(evt.ReadedBytes);
                        this.Label_Pecent.Content=Math.Ceiling(this.ProgressBar_Download.Value*100/this.ProgressBar_Download.Maximum)+"%";
                    }));
                }
            } else if(evt.State==ERequestState.Success) {
                _fs.Close();
                _fs.Dispose();
            } else if(evt.State==ERequestState.IOError) {
                // On an I/O error the partial file is closed and left on disk; the retry path
                // opens a different file.
                _fs.Close();
            }
        }
        private void Button_Cancle_Click(object sender,RoutedEventArgs e) {
            this.Close();
        }

        private void Button_OK_Click(object sender,RoutedEventArgs e) {
            this.Close();
        }
    }

    /// <summary>
    /// One numbered line of release notes; both setters raise PropertyChanged so the bound list
    /// refreshes when Index or Text changes.
    /// </summary>
    public class UpdateItem : INotifyPropertyChanged {
        private int _index;

        public int Index {
            get {
                return this._index;
            }
            set {
                this._index=value;
                this.OnPropertyChanged("Index");
            }
        }

        private string _text;

        public string Text {
            get {
                return this._text;
            }
            set {
                this._text=value;
                this.OnPropertyChanged("Text");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached, passing the property name given by the
        /// setter.
        /// </summary>
        private void OnPropertyChanged(string propertyName) {
            if(PropertyChanged!=null) {
                PropertyChanged(this,new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
