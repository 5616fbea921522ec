using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;

using Editor.BLL.Factory;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosMultiSupremacy
    {
        #region URLEdit

        /////////////////////////////////////////////
        //URL编辑
        /////////////////////////////////////////////
        public static bool URLEditFun(MSeniorIosMultiSupremacy aSource, URLEditModel aModel)
        {
            bool _ModifyResult = false;

            try
            {
                // A null AppLibRelations list means no app library binding, so download links are
                // edited normally.
                List<Privonex.shenmaapi.Model.AppLibRelation> ltAppLib = MyJson.Deserialize<List<Privonex.shenmaapi.Model.AppLibRelation>>(((JW_SeniorIosMultiSupremacy)aSource).AppLibRelations);

                // Field names are matched by their display labels; an unknown label is ignored.
                foreach (string _Item in aModel.Coloums)
                {
                    switch (_Item)
                    {

                        case "落地页链接":
                            // With IsSkipNull set, empty fields are left as they are instead of
                            // being given a new link.
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aSource).ShowUrl))
                                continue;

                            // The display link goes through URLEdit while target and download
                            // links go through URLEditHttp.
                            URLEditResult _ResultShowUrl = URLEditHelper.URLEdit(((JW_SeniorIosMultiSupremacy)aSource).ShowUrl, aModel);

                            if (!_ResultShowUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).ShowUrl = _ResultShowUrl.NewValue;
                            _ModifyResult = true;
                            break;

                        case "目标链接":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aSource).TargetUrl))
                                continue;

                            URLEditResult _ResultTargetUrl = URLEditHelper.URLEditHttp(((JW_SeniorIosMultiSupremacy)aSource).TargetUrl, aModel);

                            if (!_ResultTargetUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).TargetUrl = _ResultTargetUrl.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓1下载链接":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aSource).App1DownloadUrl))
                                continue;

                            // A creative bound to an app library with ThirdCode "Origin" keeps its
                            // download links unchanged.
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            URLEditResult _ResultApp1DownloadUrl = URLEditHelper.URLEditHttp(((JW_SeniorIosMultiSupremacy)aSource).App1DownloadUrl, aModel);

                            if (!_ResultApp1DownloadUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App1DownloadUrl = _ResultApp1DownloadUrl.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓2下载链接":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aSource).App2DownloadUrl))
                                continue;

                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            URLEditResult _ResultApp2DownloadUrl = URLEditHelper.URLEditHttp(((JW_SeniorIosMultiSupremacy)aSource).App2DownloadUrl, aModel);

                            if (!_ResultApp2DownloadUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App2DownloadUrl = _ResultApp2DownloadUrl.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓3下载链接":
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(((JW_SeniorIosMultiSupremacy)aSource).App3DownloadUrl))
                                continue;

                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            URLEditResult _ResultApp3DownloadUrl = URLEditHelper.URLEditHttp(((JW_SeniorIosMultiSupremacy)aSource).App3DownloadUrl, aModel);

                            if (!_ResultApp3DownloadUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App3DownloadUrl = _ResultApp3DownloadUrl.NewValue;
                            _ModifyResult = true;
                            break;
                    }
                }
            }
            catch (System.Exception _e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_e);
            }

            return _ModifyResult;
        }
        #endregion

        #region WordReplace

        /////////////////////////////////////////////
        //文字替换
#if IOSMULTISUPREMACY_LGVERSION // WordReplace: UpdateName/UpdateTime/Remarks/LGVersion/LID/Country/Lang columns, which no iOS multi-supremacy table holds, through an active-record model (new MSeniorIosMultiSupremacy(helper, key), GetModelByUuid, DeserializeClone, Update), GridIndexFactory.Update, TreeEditStatusFactory.SetPendingUpdateRegion and EWordReplaceOpt members no part holds; nothing calls it
        /////////////////////////////////////////////
        public static AdvEditResult WordReplace(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordReplaceEditModel aData)
        {
            TaskCommand _CommRef = aComm;
            DBKey _KeyRef = aKey;
            WordReplaceEditModel _DataRef = aData;

            DBHelper _DBHelper = new DBHelper(_KeyRef);
            _DBHelper.BeginTransaction();

            GridIndexFactory _GridAgent = new GridIndexFactory(_KeyRef);

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(_KeyRef);

            AdvEditResult _EditResult = new AdvEditResult();

            try
            {
                //任务开始
                if (_CommRef.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // Audit columns are always written; the chosen field names are appended so only
                // those columns plus the audit columns are updated.
                List<string> _UpdateColumns = new List<string>() { "UpdateName", "UpdateTime", "Remarks" };

                _UpdateColumns.AddRange(_DataRef.Coloums);

                //检索方式转换%?*_&
                Regex _Regex = null;
                string _ReplaceAdv = _DataRef.FindString;
                // Matching ignores case unless a case below switches it off.
                RegexOptions _Options = RegexOptions.IgnoreCase;

                // Pattern and wildcard modes wrap the find text in lazy capture groups, so "abc"
                // becomes "(.*?)abc(.*?)"; the find text itself is used as a regex in every mode,
                // so its special characters are not escaped.
                switch (_DataRef.ROpt)
                {
                    case EWordReplaceOpt.正则_忽略大小写:
                        _Options = RegexOptions.None;
                        break;

                    case EWordReplaceOpt.通配符_模糊匹配:
                        _ReplaceAdv = "(.*?)" + _ReplaceAdv + "(.*?)";
                        break;

                    case EWordReplaceOpt.通配符_任意字符:
                        _Options = RegexOptions.None;
                        _ReplaceAdv = "(.*?)" + _ReplaceAdv + "(.*?)";
                        break;

                    case EWordReplaceOpt.相似_忽略符号:
                        _Options = RegexOptions.IgnoreCase;
                        break;
                }

                _Regex = new Regex(_ReplaceAdv, _Options);


                //---------------------------
                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // The selection is split into chunks of EditorConfig.TaskCount ids and each chunk
                // runs on its own worker, so all workers share one DBHelper and therefore one open
                // transaction.
                Parallel.ForEach<List<long>>(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (_List) =>
                {
                    foreach (long _Uuid in _List)
                    {
                        try
                        {
                            //任务开始
                            if (_CommRef.IsCancel)
                                break;

                            //数据更新
                            MSeniorIosMultiSupremacy _OldData = new MSeniorIosMultiSupremacy(_DBHelper, _KeyRef); if (!_OldData.GetModelByUuid(_Uuid)) break;
                            // Edits are applied to a deep clone so the old record still holds the
                            // previous LGVersion for the backup comparison.
                            MSeniorIosMultiSupremacy _NewData = _OldData.DeserializeClone();
                            
                            //数据更新
                            bool _ModifyResult = WordReplaceFun(_NewData, _Regex, _DataRef);

                            if (_ModifyResult)
                            {
                                //增加备份 先取新版记录LID 防止修改DBVersion
                                long _Lid = _NewData.LID;
                                // LGVersion is added, to this row's own copy of the column list,
                                // only when a backup row was written for this row.
                                List<string> _RowColumns = new List<string>(_UpdateColumns);
                                if (_DataRef.NeedBackup && _GridAgent.Update(_Lid, _OldData.LGVersion, _NewData.LGVersion))
                                    _RowColumns.AddRange(new string[] { "LGVersion" });

                                //区域树缓存检查
                                _TreeStatus.SetPendingUpdateRegion(_NewData.Country, _NewData.Lang);

                                //------------------------------
                                _NewData.UpdateName = _KeyRef.Name;
                                _NewData.UpdateTime = _UpdateTime;
                                _NewData.Remarks = _DataRef.Remarks;

                                //------------------------------
                                _TaskResult = _TaskResult && (_NewData.Update(_RowColumns) > 0);
                            }
                        }
                        catch (Exception _e)
                        {
                            _TaskResult = false;

                            App.Logging.LogContext.GetLogger().Print.Error(_e);
                        }
                        finally
                        {
                            // The counter is advanced for every attempted uuid, whether it was
                            // changed, skipped or failed.
                            _TaskCurrentCount++;
                        }
                    }
                });

                // Any single failed or unchanged-row update, or a cancel, rolls back the whole
                // batch; nothing is committed partially.
                if (_CommRef.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();

                    _EditResult.Result = false;

                    return _EditResult;
                }

                // The database commit comes before the backup and tree-cache commits, so those
                // side records are only finalised once the row changes are durable.
                _DBHelper.Commit();

                if (_DataRef.NeedBackup)
                    _GridAgent.Commit();

                _TreeStatus.Commit();

                _EditResult.Result = true;
            }
            catch (Exception _e)
            {
                _DBHelper.Rollback();

                App.Logging.LogContext.GetLogger().Print.Error(_e);

                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // The writer is released on every path, including the early return on cancel
                // before any work and after rollback.
                _DBHelper.ReleaseWriter();
            }

            return _EditResult;
        }

#endif

        /// <summary>
        /// Applies the find and replace to each chosen field of one creative in place and returns
        /// true if any field changed.
        /// </summary>
        private static bool WordReplaceFun(MSeniorIosMultiSupremacy aSource, Regex aRegex, WordReplaceEditModel aData)
        {
            bool _ModifyResult = false;

            string _FindString = aRegex.ToString();
            string _ReplaceString = aData.ReplaceString;

            try
            {
                // App-bound creatives skip app names, download links and app images, but their
                // titles, descriptions and main image are still edited.
                List<Privonex.shenmaapi.Model.AppLibRelation> ltAppLib = MyJson.Deserialize<List<Privonex.shenmaapi.Model.AppLibRelation>>(((JW_SeniorIosMultiSupremacy)aSource).AppLibRelations);

                // A field whose text has no match is skipped and leaves the return value
                // untouched.
                foreach (string _Item in aData.Coloums)
                {
                    switch (_Item)
                    {
                        case "Case":
                            WordEditResult _ResultCase = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).Title, _ReplaceString, aRegex);

                            if (!_ResultCase.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).Title = _ResultCase.NewValue;
                            _ModifyResult = true;

                            break;

                        case "Copy":
                            WordEditResult _ResultCopy = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).DescText, _ReplaceString, aRegex);

                            if (!_ResultCopy.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).DescText = _ResultCopy.NewValue;
                            _ModifyResult = true;

                            break;

                        case "落地页链接":
                            WordEditResult _ResultShowUrl = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).ShowUrl, _ReplaceString, aRegex);

                            if (!_ResultShowUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).ShowUrl = _ResultShowUrl.NewValue;
                            _ModifyResult = true;
                            break;

                        case "目标链接":
                            // Target links, the third app description, the second app name and the
                            // second and third download links use the Http variant of the replace
                            // helper; the other fields use the plain one.
                            WordEditResult _ResultTargetUrl = WordEditHelper.WordEditReplaceHttp(((JW_SeniorIosMultiSupremacy)aSource).TargetUrl, _ReplaceString, aRegex);

                            if (!_ResultTargetUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).TargetUrl = _ResultTargetUrl.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓Case 1":
                            WordEditResult _ResultApp1Desc = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).App1Desc, _ReplaceString, aRegex);

                            if (!_ResultApp1Desc.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App1Desc = _ResultApp1Desc.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓Case 2":
                            WordEditResult _ResultApp2Desc = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).App2Desc, _ReplaceString, aRegex);

                            if (!_ResultApp2Desc.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App2Desc = _ResultApp2Desc.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓Case 3":
                            WordEditResult _ResultApp3Desc = WordEditHelper.WordEditReplaceHttp(((JW_SeniorIosMultiSupremacy)aSource).App3Desc, _ReplaceString, aRegex);

                            if (!_ResultApp3Desc.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App3Desc = _ResultApp3Desc.NewValue;
                            _ModifyResult = true;
                            break;

                        case "扩充Case":
                            WordEditResult _ResultMore = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).More, _ReplaceString, aRegex);

                            if (!_ResultMore.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).More = _ResultMore.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓1名称":
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            WordEditResult _ResultApp1Name = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).App1Name, _ReplaceString, aRegex);

                            if (!_ResultApp1Name.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App1Name = _ResultApp1Name.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓2名称":
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            WordEditResult _ResultApp2Name = WordEditHelper.WordEditReplaceHttp(((JW_SeniorIosMultiSupremacy)aSource).App2Name, _ReplaceString, aRegex);

                            if (!_ResultApp2Name.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App2Name = _ResultApp2Name.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓3名称":
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            WordEditResult _ResultApp3Name = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).App3Name, _ReplaceString, aRegex);

                            if (!_ResultApp3Name.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App3Name = _ResultApp3Name.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓1下载链接":
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            WordEditResult _ResultApp1DownloadUrl = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).App1DownloadUrl, _ReplaceString, aRegex);

                            if (!_ResultApp1DownloadUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App1DownloadUrl = _ResultApp1DownloadUrl.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓2下载链接":
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            WordEditResult _ResultApp2DownloadUrl = WordEditHelper.WordEditReplaceHttp(((JW_SeniorIosMultiSupremacy)aSource).App2DownloadUrl, _ReplaceString, aRegex);

                            if (!_ResultApp2DownloadUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App2DownloadUrl = _ResultApp2DownloadUrl.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓3下载链接":
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            WordEditResult _ResultApp3DownloadUrl = WordEditHelper.WordEditReplaceHttp(((JW_SeniorIosMultiSupremacy)aSource).App3DownloadUrl, _ReplaceString, aRegex);

                            if (!_ResultApp3DownloadUrl.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).App3DownloadUrl = _ResultApp3DownloadUrl.NewValue;
                            _ModifyResult = true;
                            break;

                        case "主图":
                            WordEditResult _ResultPicImg = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).PicImg, _ReplaceString, aRegex);

                            if (!_ResultPicImg.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).PicImg = _ResultPicImg.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓1图片":
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            WordEditResult _ResultPic1Img = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).Pic1Img, _ReplaceString, aRegex);

                            if (!_ResultPic1Img.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).Pic1Img = _ResultPic1Img.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓2图片":
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            WordEditResult _ResultPic2Img = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).Pic2Img, _ReplaceString, aRegex);

                            if (!_ResultPic2Img.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).Pic2Img = _ResultPic2Img.NewValue;
                            _ModifyResult = true;
                            break;

                        case "安卓3图片":
                            if (ltAppLib != null)
                                if (ltAppLib.Find(_o => _o.ThirdCode == "Origin") != null)
                                    continue;

                            WordEditResult _ResultPic3Img = WordEditHelper.WordEditReplace(((JW_SeniorIosMultiSupremacy)aSource).Pic3Img, _ReplaceString, aRegex);

                            if (!_ResultPic3Img.Result)
                                continue;

                            ((JW_SeniorIosMultiSupremacy)aSource).Pic3Img = _ResultPic3Img.NewValue;
                            _ModifyResult = true;
                            break;
                    }
                }
            }
            catch (Exception _e)
            {
                App.Logging.LogContext.GetLogger().Print.Error(_e);
            }

            return _ModifyResult;
        }
        #endregion
    }
}
