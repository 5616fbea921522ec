/*
 * Builds a tag backup of the selected keywords and lets the user name and start it. The
 * constructor disables the backup button and starts two thread-pool jobs. One job writes the
 * keywords, with their tag names and colors resolved, to a Unicode text file, zips it under a new
 * GUID name and measures the zip. The other counts the keywords that carry tags. Each job reports
 * back through InvokeHelper and calls OnWorkDone, which counts _pendingWork down from 2 and
 * enables the button at zero. The backup click then checks the name and passes the zip path, zip
 * name and tagged-keyword count to EditCommand.Tabs_BackUp before closing the window.
 */
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.BLL.ImportExport.Export;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Privonex.MainSDK.V2.MyEnums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Editor.Application;
using Editor.Application.Manager;
using Editor.Application.Command;
using Pro.Common;
using Editor.Domain.Config;
using AppLogging;

namespace Editor.Application.Operate.Advanced
{
    /// <summary>
    ///  备份标签
    /// </summary>
    public partial class TagBackUp
    {
        #region 字段

        /// <summary>
        /// 用来存储选中关键词的id。
        /// </summary>
        private List<long> selectedKeyIDs = new List<long>();

        /// <summary>
        /// 选中关键词标签所属客户端
        /// </summary>
        private DBKey SelectKeywordClient;

        /// <summary>
        /// 压缩包的绝对路径
        /// </summary>
        private string PathOfZip = "";

        /// <summary>
        /// 压缩包的名字
        /// 如果有文件夹是，压缩包的名字就是文件夹的名字
        /// 没有的话是GUID
        /// </summary>
        private string NameOfZip = "";

        /// <summary>
        /// 选中关键词的数量
        /// </summary>
        private int _numberOfKeyWord = 0;

        /// <summary>
        /// 尚未完成的后台任务数量（仅在UI线程读写）
        /// </summary>
        private int _pendingWork = 2;

        #endregion

        #region 方法



        /// <summary>
        /// 构造方法
        /// </summary>
        public TagBackUp(DBKey key, List<long> selectedKeyords)
        {
            InitializeComponent();

            // Copies the IDs, so later changes to the caller's list don't alter what the
            // background jobs read.
            this.selectedKeyIDs.AddRange(selectedKeyords);
            SelectKeywordClient = key;
            //默认备份名称用户名+时间
            tbox_BackUpName.Text = Manager.MainManager.CurrentUser.AName + "的备份文件" + System.DateTime.Now.ToString("yyMMddHHmmss");
            // Stays disabled until both background jobs have called OnWorkDone, so a click can't
            // run before the zip path, zip name and count are set.
            this.btn_BackUpTag.IsEnabled = false;
            Cal();
            this.btn_Cancel.Click += Btn_Cancel_Click;
            this.btn_BackUpTag.Click += Btn_BackUpTag_Click;
            this.tbox_BackUpName.TextChanged += Tbox_BackUpName_TextChanged;
            // Second background job. It and the zip job queued by Cal may finish in either order,
            // so neither job enables the button directly and _pendingWork must reach zero first.
            ThreadPool.QueueUserWorkItem(CalculationNumber);

        }

        private void Tbox_BackUpName_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Only clears the error once the text is non-blank; a blank name shows no error
                // here, and the backup click reports it.
                if (!String.IsNullOrWhiteSpace(this.tbox_BackUpName.Text))
                {
                    this.Lable_ErrorTs.Visibility = Visibility.Hidden;
                    this.Lable_Tips.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("文件名改变失败", ex);
            }
        }


        /// <summary>
        /// 备份
        /// </summary>
        private void Btn_BackUpTag_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string name = this.tbox_BackUpName.Text.Trim();
                if (String.IsNullOrWhiteSpace(name))
                {
                    this.Lable_ErrorTs.Visibility = Visibility.Visible;
                    this.Lable_Tips.Visibility = Visibility.Hidden;
                    this.Lable_ErrorTs.Content = "* 文件名称不能为空，请重新输入！";
                    return;
                }
                // The length check runs on the trimmed text, so a 42-character entry with one
                // leading and one trailing space becomes 40 characters and passes.
                if (name.Length > 40)
                {
                    this.Lable_ErrorTs.Visibility = Visibility.Visible;
                    this.Lable_Tips.Visibility = Visibility.Hidden;
                    this.Lable_ErrorTs.Content = "* 文件名称不能超过" + 40.ToString() + "个字符！";
                    this.tbox_BackUpName.Focus();
                    return;
                }

                //开始保存文件到指定的路径上。
                EditCommand.Tabs_BackUp(SelectKeywordClient, this.PathOfZip, this.NameOfZip, name, EFileYunType.TagsBackup, Manager.MainManager.CurrentUser.Plat, MainManager.CurrentUser.Proid, _numberOfKeyWord);
                EditorTrackingManager.Click(Privonex.MainSDK.V2.MyEnums.EModuleCodeV2.本地备份, 2042001, "备份", "", true);
                this.Close();
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("备份标签出现异常!", ex);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("点击取消按钮出现异常!", ex);
            }
        }
        /// <summary>
        /// 生成压缩包，并计算大小
        /// </summary>
        private bool makeAndSizeZipPackage(out double _size)
        {
            _size = 0;
            try
            {
                // A fresh GUID names both the zip and the temporary text file, so each call writes
                // its own pair of files in the shared data folder.
                NameOfZip = MyTools.NewGuid();
                string PathOfZip = Path.Combine(EditorConfig.DelEditorDBDataPath, NameOfZip + ".Tags");
                // The local shadows the field; copying it to the field lets the backup click use
                // the same path later.
                this.PathOfZip = PathOfZip;
                // WriteTagsToText runs before zipping, and the text file it returns is the only
                // file passed to the archive.
                MyCompression.MakeZipFile(new string[] { WriteTagsToText(NameOfZip) }, PathOfZip, 6, NameOfZip, NameOfZip);
                // Deletes the intermediate text file, whose path is the zip path with .Tags
                // swapped for .txt, matching the name WriteTagsToText used.
                TagExport.DeleteFiles(PathOfZip.Replace(".Tags", ".txt"));
                if (File.Exists(PathOfZip))
                {
                    FileInfo fi = new FileInfo(PathOfZip);
                    _size = fi.Length;
                }
                // The size is read in bytes and then converted by ByteConvertToMB; if no zip was
                // produced it stays 0.
                _size = TagExport.ByteConvertToMB(MyConvert.ToLong(_size));
                return true;
            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("压缩文件生成失败", ex);
                return false;
            }
        }


        /// <summary>
        /// 生成文件
        /// </summary>
        private string WriteTagsToText(string PathOfZip)
        {
            string path = Path.Combine(EditorConfig.DelEditorDBDataPath, PathOfZip + ".txt");
            try
            {
                using (StreamWriter sw = new StreamWriter(path, false, Encoding.Unicode))
                {
                    List<MKeyword> models = null;
                    sw.WriteLine(TagExport.GetHeader());
                    // With no selected IDs, models stays null and the file holds only the header
                    // line.
                    if (this.selectedKeyIDs != null && this.selectedKeyIDs.Count > 0)
                    {
                        models = BKeyword.GetList(this.SelectKeywordClient, this.selectedKeyIDs);
                    }
                    if (models != null && models.Count > 0)
                    {
                        List<long> missPlan = new List<long>();
                        List<long> missGroup = new List<long>();
                        List<MKeyword> missModel = new List<MKeyword>();
                        //获取标签的名字和颜色，写进导出Tags即可
                        List<MTabs> tabs = BTabs.GetList(new DBHelper(this.SelectKeywordClient).Conn, null);
                        foreach (MKeyword mKeyword in models)
                        {
                            List<string> t = null;
                            // A keyword with a blank Tabs value leaves t null and skips the whole
                            // block below, so it is neither written nor deferred and never reaches
                            // the file.
                            if (!String.IsNullOrWhiteSpace(mKeyword.Tabs))
                            {
                                t = MyJson.Deserialize<List<string>>(mKeyword.Tabs);
                            }
                            List<TabNameAndTagColor> NameColor = new List<TabNameAndTagColor>();
                            if (t != null)
                            {

                                foreach (string str in t)
                                {
                                    // Tabs holds a JSON list of tab UUID strings; a UUID with no
                                    // matching tab is dropped from the exported list.
                                    MTabs one = tabs.Find(a => { return ((JW_Tabs)a).UUID.ToString().Equals(str); });
                                    if (one != null)
                                    {
                                        TabNameAndTagColor tabscolor = new TabNameAndTagColor();
                                        tabscolor.TabName = ((JW_Tabs)one).TabsName;
                                        tabscolor.TabColor = ((JW_Tabs)one).TagColor;
                                        NameColor.Add(tabscolor);
                                    }
                                }
                                // Overwrites the model's Tabs with the name-and-color list, so
                                // GetLine writes readable tab data instead of UUIDs.
                                mKeyword.Tabs = MyJson.SerializeObject(NameColor);

                                // Plan and group names come from static caches on TagExport. A
                                // keyword whose plan, or else whose group, is not cached is held
                                // back so that the missing names can be fetched in one batch query
                                // instead of one query per keyword.
                                if (!(TagExport.mPlanCache.ContainsKey(mKeyword.PlanUUID)))
                                {
                                    missPlan.Add(mKeyword.PlanUUID);
                                    missModel.Add(mKeyword);
                                }
                                else if (!(TagExport.mGroupCache.ContainsKey(mKeyword.GroupUUID)))
                                {
                                    missGroup.Add(mKeyword.GroupUUID);
                                    missModel.Add(mKeyword);
                                }
                                else
                                {
                                    // Fully cached keywords are written at once, so the deferred
                                    // ones land after them and the file order can differ from the
                                    // query order.
                                    sw.WriteLine(TagExport.GetLine(mKeyword));
                                }
                            }
                        }
                        // Fetched names are stored in the static caches, where later calls also
                        // find them.
                        if (missPlan.Count != 0)
                        {
                            List<MPlan> plan = BPlan.GetList(this.SelectKeywordClient, missPlan);
                            foreach (MPlan one in plan)
                            {
                                TagExport.mPlanCache[((JW_Plan)one).UUID] = ((JW_Plan)one).Name;
                            }
                        }

                        if (missGroup.Count != 0)
                        {
                            List<MGroup> group = BGroup.GetList(this.SelectKeywordClient, missGroup);
                            foreach (MGroup one in group)
                            {
                                TagExport.mGroupCache[((JW_Group)one).UUID] = ((JW_Group)one).Name;
                            }
                        }
                        // Deferred keywords are written only after the batch lookups above have
                        // filled the caches.
                        foreach (MKeyword mKeyword in missModel)
                        {
                            sw.WriteLine(TagExport.GetLine(mKeyword));
                        }

                        sw.Flush();
                    }
                    return path;
                }

            }
            catch (Exception ex)
            {
                LoggerHost.Log.Print.Error("标签保存到文件：txt出现异常", ex);
                // The partial text file is removed and an empty string is returned in place of the
                // path.
                TagExport.DeleteFiles(path);

                return "";
            }
        }

        /// <summary>
        /// 计算大小
        /// </summary>
        private void Cal()
        {
            // Runs the zip build off the UI thread. Each result branch updates the labels through
            // InvokeHelper and then calls OnWorkDone.
            ThreadPool.QueueUserWorkItem(delegate (object a)
            {
                if (makeAndSizeZipPackage(out double _size))
                {
                    InvokeHelper.Invoke(this, delegate ()
                    {
                        this.Image_Wait.Visibility = Visibility.Hidden;
                        // The size is shown with five decimals, so 0.0123456 MB displays as
                        // 文件大小0.01235M.
                        Label_FileSize.Content = String.Format("文件大小{0}M", _size.ToString("0.00000"));
                        this.Lable_ErrorTs.Visibility = Visibility.Hidden;
                        this.Lable_Tips.Visibility = Visibility.Visible;
                        OnWorkDone();
                    }, DispatcherPriority.Normal);
                }
                else
                {
                    InvokeHelper.Invoke(this, delegate ()
                    {
                        this.Image_Wait.Visibility = Visibility.Hidden;
                        // This failure branch also calls OnWorkDone, so the button is still
                        // enabled once the count job finishes, with the error label shown.
                        Label_FileSize.Content = String.Format("文件大小{0}M", 0);
                        this.Lable_ErrorTs.Content = "标签信息获取失败";
                        this.Lable_ErrorTs.Visibility = Visibility.Visible;
                        this.Lable_Tips.Visibility = Visibility.Hidden;
                        OnWorkDone();
                    }, DispatcherPriority.Normal);
                }
            }, null);

        }

        /// <summary>
        /// 计算关键词数量
        /// </summary>
        private void CalculationNumber(object o)
        {
            int numberOfKeyWord = 0;
            // Loads the same keywords independently of WriteTagsToText and counts only those whose
            // Tabs deserialize to a non-empty list.
            List<MKeyword> models = BKeyword.GetList(this.SelectKeywordClient,this.selectedKeyIDs);
            Stopwatch sw = new Stopwatch();
            sw.Start();
            foreach (MKeyword mKeyword in models)
            {
                // For three keywords whose Tabs hold two UUIDs, an empty list and one UUID, the
                // count is 2.
                var t = MyJson.Deserialize<List<string>>(mKeyword.Tabs);
                if (t != null && t.Count > 0)
                {
                    numberOfKeyWord++;
                }
            }
            // The backup click passes this value; the button is enabled only once this count and
            // the zip are both done.
            this._numberOfKeyWord = numberOfKeyWord;
            //设置ui的关键词数量
            InvokeHelper.Invoke(this, SetKeyWordNumber, DispatcherPriority.Normal);
            sw.Stop();
        }

        /// <summary>
        /// 设置关键词数量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetKeyWordNumber()
        {
            // Runs on the UI thread through InvokeHelper, so the label update and the decrement in
            // OnWorkDone share that thread with the zip job's callback.
            this.Label_keyword_num.Content = this._numberOfKeyWord;
            OnWorkDone();
        }

        /// <summary>
        /// 后台任务完成后调用（UI线程），全部完成时启用备份按钮
        /// </summary>
        private void OnWorkDone()
        {
            // Pre-decrement: the first of the two calls leaves 1, and the second reaches 0 and
            // enables the button; any further call would go below zero and change nothing.
            if (--_pendingWork == 0)
            {
                this.btn_BackUpTag.IsEnabled = true;
            }
        }
        #endregion





    }
}
