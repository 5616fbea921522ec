using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

using Pro.Common;

using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidMultiSupremacy
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool WordReplace(MSeniorAndroidMultiSupremacy data, Regex reg, WordReplaceEditModel replace)
        {
            // Becomes true if at least one selected field actually changed. The caller uses it to
            // decide whether the record needs saving.
            bool result = false;
            string RegRule = reg.ToString(); string WordAfter = replace.ReplaceString;
            try
            {
                // A bad AppLibRelations value throws here, so the catch below logs it and returns
                // false with no field changed.
                List<AppLibRelation> appLibList = MyJson.Deserialize<List<AppLibRelation>>(data.AppLibRelations);
                foreach (string column in replace.Coloums)
                {
                    // Unknown column names match no case and are ignored.
                    switch (column)
                    {
                        case "标题":
                            WordEditResult r0 = WordEditHelper.WordEditReplace(data.Title, WordAfter, reg);
                            if (r0.Result)
                            {
                                data.Title = r0.NewValue; result = true;
                            }
                            break;
                        case "推荐语":
                            WordEditResult r1 = WordEditHelper.WordEditReplace(data.DescText, WordAfter, reg);
                            if (r1.Result)
                            {
                                data.DescText = r1.NewValue; result = true;
                            }
                            break;
                        case "副标题":
                            WordEditResult r2 = WordEditHelper.WordEditReplace(data.ShowUrl, WordAfter, reg);
                            if (r2.Result)
                            {
                                data.ShowUrl = r2.NewValue; result = true;
                            }
                            break;
                        case "来源网站":
                            // URL fields go through the Http variant of the replace, while plain
                            // text fields use WordEditReplace.
                            WordEditResult r3 = WordEditHelper.WordEditReplaceHttp(data.TargetUrl, WordAfter, reg);
                            if (r3.Result)
                            {
                                data.TargetUrl = r3.NewValue; result = true;
                            }
                            break;
                        case "评价":
                            WordEditResult r4 = WordEditHelper.WordEditReplace(data.App1Desc, WordAfter, reg);
                            if (r4.Result)
                            {
                                data.App1Desc = r4.NewValue; result = true;
                            }
                            break;
                        case "风格建议":
                            WordEditResult r5 = WordEditHelper.WordEditReplace(data.App2Desc, WordAfter, reg);
                            if (r5.Result)
                            {
                                data.App2Desc = r5.NewValue; result = true;
                            }
                            break;
                        case "v分类标签":
                            WordEditResult r6 = WordEditHelper.WordEditReplaceHttp(data.App3Desc, WordAfter, reg);
                            if (r6.Result)
                            {
                                data.App3Desc = r6.NewValue; result = true;
                            }
                            break;
                        case "tag合辑":
                            WordEditResult r7 = WordEditHelper.WordEditReplace(data.More, WordAfter, reg);
                            if (r7.Result)
                            {
                                data.More = r7.NewValue; result = true;
                            }
                            break;
                        case "v标题内容":
                            // The field is editable only when no linked media of this type is
                            // attached. A null list means no linked media, so every field stays
                            // editable.
                            if (appLibList == null || appLibList.Find(t => t.LibType == SimpleHelper.EnumValueToEnumInt(LibType.Image)) == null)
                            {
                                WordEditResult r8 = WordEditHelper.WordEditReplace(data.App1Name, WordAfter, reg);
                                if (r8.Result)
                                {
                                    data.App1Name = r8.NewValue; result = true;
                                }
                            }
                            break;
                        case "v网址":
                            if (appLibList == null || appLibList.Find(t => t.LibType == (int)LibType.Video) == null)
                            {
                                WordEditResult r9 = WordEditHelper.WordEditReplaceHttp(data.App2Name, WordAfter, reg);
                                if (r9.Result)
                                {
                                    data.App2Name = r9.NewValue; result = true;
                                }
                            }
                            break;
                        case "v链接":
                            if (appLibList == null || appLibList.Find(t => t.LibType == (int)LibType.AppNative) == null)
                            {
                                WordEditResult r10 = WordEditHelper.WordEditReplace(data.App3Name, WordAfter, reg);
                                if (r10.Result)
                                {
                                    data.App3Name = r10.NewValue; result = true;
                                }
                            }
                            break;
                        case "APP下载链接":
                            if (appLibList == null || appLibList.Find(t => t.LibType == (int)LibType.AppHtml) == null)
                            {
                                WordEditResult r11 = WordEditHelper.WordEditReplace(data.App1DownloadUrl, WordAfter, reg);
                                if (r11.Result)
                                {
                                    data.App1DownloadUrl = r11.NewValue; result = true;
                                }
                            }
                            break;
                        // This field is gated on AppNative media, the same as the other v链接
                        // fields.
                        case "v链接打开方式":
                            if (appLibList == null || appLibList.Find(t => t.LibType == (int)LibType.AppNative) == null)
                            {
                                WordEditResult r12 = WordEditHelper.WordEditReplaceHttp(data.App2DownloadUrl, WordAfter, reg);
                                if (r12.Result)
                                {
                                    data.App2DownloadUrl = r12.NewValue; result = true;
                                }
                            }
                            break;
                        case "v封面标签":
                            if (appLibList == null || appLibList.Find(t => t.LibType == (int)LibType.AppNative) == null)
                            {
                                WordEditResult r13 = WordEditHelper.WordEditReplaceHttp(data.App3DownloadUrl, WordAfter, reg);
                                if (r13.Result)
                                {
                                    data.App3DownloadUrl = r13.NewValue; result = true;
                                }
                            }
                            break;
                        case "v封面图":
                            WordEditResult r14 = WordEditHelper.WordEditReplace(data.PicImg, WordAfter, reg);
                            if (r14.Result)
                            {
                                data.PicImg = r14.NewValue; result = true;
                            }
                            break;
                        case "v图1标题":
                            if (appLibList == null || appLibList.Find(t => t.LibType == (int)LibType.Image) == null)
                            {
                                WordEditResult r15 = WordEditHelper.WordEditReplace(data.Pic1Img, WordAfter, reg);
                                if (r15.Result)
                                {
                                    data.Pic1Img = r15.NewValue; result = true;
                                }
                            }
                            break;
                        case "v视频URL":
                            if (appLibList == null || appLibList.Find(t => t.LibType == (int)LibType.Image) == null)
                            {
                                WordEditResult r16 = WordEditHelper.WordEditReplace(data.Pic2Img, WordAfter, reg);
                                if (r16.Result)
                                {
                                    data.Pic2Img = r16.NewValue; result = true;
                                }
                            }
                            break;
                        case "v本地预览视频URL":
                            if (appLibList == null || appLibList.Find(t => t.LibType == (int)LibType.Image) == null)
                            {
                                WordEditResult r17 = WordEditHelper.WordEditReplace(data.Pic3Img, WordAfter, reg);
                                if (r17.Result)
                                {
                                    data.Pic3Img = r17.NewValue; result = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ep)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ep);
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult WordInsert(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordInsertEditModel aData)
        {
            //开启事物
            DBHelper _DBHelper = new DBHelper(aKey);
            // Every record update below belongs to this one transaction, so a cancel or an error
            // can undo the whole batch.
            _DBHelper.BeginTransaction();
            GridIndexFactory _GridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false; return _EditResult;
                }
                // UUID, edit flag and edit time are always written with the chosen columns, so
                // each touched record is stamped as edited.
                List<string> _UpdateColumns = new List<string> { TreeConstant.UUID, TreeConstant.EditFlag, TreeConstant.EditTime };
                _UpdateColumns.AddRange(aData.Coloums);
                // One timestamp is shared by every record in this batch.
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count; int _TaskCurrentCount = 0; bool _TaskResult = true;

                //分任务
                List<List<long>> _TaskCollections = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);
                // Chunks of EditorConfig.TaskCount ids run in parallel. Records within a chunk are
                // handled one after another.
                Parallel.ForEach(_TaskCollections, _Collections =>
                {
                    foreach (long _UUID in _Collections)
                    {
                        //判断是否手动停止
                        if (aComm.IsCancel || !_TaskResult)
                        {
                            break;
                        }
                        //线程安全库对象
                        AutoBox _Auto = new AutoBox(aKey.CurrentDBPath); _Auto.OpenThreadSafe();
                        try
                        {
                        // Each record opens its own thread-safe AutoBox, because one instance is
                        // not shared across the parallel workers.
                        long _Table = (long)aKey.CurrentTable;
                        //查找当前样本数据信息
                        MSeniorAndroidMultiSupremacy _ModelData = _Auto.Get<JW_SeniorAndroidMultiSupremacy>(_Table, _UUID);
                        // Records whose model reports no change are skipped entirely. They get no
                        // update, no log row and no index entry.
                        if (WordInsert(_ModelData, aData))
                        {
                            // AdditionalString is a run of fixed-width slots, each a GridLength
                            // header followed by a LargeFieldLength value. With GridLength 20 and
                            // LargeFieldLength 100, slots start at 0, 120, 240 and so on.
                            for (int i = 0; i < _ModelData.AdditionalString.Length; i = i + AutoGridIndex.GridLength + AutoGridIndex.LargeFieldLength)
                            {
                                string _TmpColumn = _ModelData.AdditionalString.Substring(i, AutoGridIndex.GridLength);
                                // The column name is the PrefixLength characters that follow the
                                // first ':' in the slot header. It must match the names in
                                // _UpdateColumns to be picked up.
                                _TmpColumn = _TmpColumn.Substring(_TmpColumn.IndexOf(":") + 1, SeniorAndroidMultiSupremacyTreeConstant.PrefixLength);
                                // Only columns chosen for this edit get text, and only when their
                                // value slot is blank or whitespace, so existing text is never
                                // overwritten.
                                if (_UpdateColumns.Contains(_TmpColumn) && String.IsNullOrEmpty(_ModelData.AdditionalString.Substring(i + AutoGridIndex.GridLength, AutoGridIndex.LargeFieldLength).Trim()))
                                {
                                    // Writes the insert text into an empty value slot, cut and padded to
                                    // LargeFieldLength so it keeps exactly one slot's width.
                                    string _AddString = _ModelData.AdditionalString.Remove(i + AutoGridIndex.GridLength, AutoGridIndex.LargeFieldLength).Insert(i + AutoGridIndex.GridLength, aData.AddString.Truncation(AutoGridIndex.LargeFieldLength).PadRight(AutoGridIndex.LargeFieldLength));
                                    _ModelData.AdditionalString = _AddString;
                                }
                            }
                            //基于开启事物，必须使用对应的事物ID。否则大文本写入异常。（记住代替Auto.Dispose()）
                            _Auto.Update(aKey.CurrentTable, _ModelData, _UpdateColumns.ToArray());
                            // A log row is written only when an edit-log table is configured. The
                            // value -1 means there is none.
                            if (aKey.CurrentEditLogTable != -1) _Auto.Insert(aKey.CurrentEditLogTable, _Auto.ToDictionary(_ModelData, _UpdateColumns.ToArray()));

                            // The grid index is touched only when a backup is requested, and it is
                            // committed only in that case too.
                            if (aData.NeedBackup) _GridAgent.UpdateIndex(_UUID, _UpdateTime, _UpdateColumns);
                        }
                        }
                        finally
                        {
                            _Auto.Dispose(BLLOptions.Asyncflush);
                        }
                    }
                });
                //保存结果逻辑
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback(); _EditResult.Result = false; return _EditResult;
                }

                //提交操作
                _DBHelper.Commit();
                if (aData.NeedBackup) _GridAgent.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true; return _EditResult;
            }
            catch (Exception e)
            {
                // Any exception, including one thrown from a worker, rolls back the transaction
                // and reports failure.
                _DBHelper.Rollback(); App.Logging.LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
            }
            finally
            {
                // The writer is released on every exit path, including the early cancel return.
                _DBHelper.ReleaseWriter();
            }
            return _EditResult;
        }
    }
}
