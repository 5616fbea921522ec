using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 设置Url追踪: the entry that BatchTrackPara calls for this component around the first commit's
    /// worker TaskEditUrlWithLinkItems (BSeniorImgLink.TaskEditItems), and the row steps that .TaskEditItems's workers call and
    /// no piece holds: URLEditFun (as the iOS detail's), DefaultImageEditFun (统一修改 of the image, as
    /// the other components' common edits) and UpdateBak (as BSeniorAndroid's).
    /// </summary>
    public partial class BSeniorImgLink
    {
        /// <summary>
        /// Track编辑操作: the worker over the UUIDs in batches of EditorConfig.TaskCount, in one transaction.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                List<string> _UpdateColumns = new List<string> { "Tag", "LocalStatus", "LastUpdateTime" };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                DateTime _UpdateTime = DateTime.Now;
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    TaskEditUrlWithLinkItems(aComm, aTemplate, aKey, _DBHelper, _TreeStatus, _EditResult, _UpdateColumns, UUIDs.Count, _UpdateTime, ref _TaskResult, ref _TaskCurrentCount, _Part);
                }
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// URL轨迹编辑: true when the template changed one of the listed addresses; an empty one stays empty.
        /// </summary>
        public static bool URLEditFun(MSeniorImgLink aSource, MConditionTemplate aModel)
        {
            bool _Result = false;
            try
            {
                foreach (string _Column in aModel.URLModel.Coloums)
                {
                    switch (_Column)
                    {
                        case nameof(MSeniorImgLink.TargetUrl): aSource.TargetUrl = UrlEdit(aSource.TargetUrl, aModel, ref _Result); break;
                        case nameof(MSeniorImgLink.SubpathUrl1): aSource.SubpathUrl1 = UrlEdit(aSource.SubpathUrl1, aModel, ref _Result); break;
                        case nameof(MSeniorImgLink.SubpathUrl2): aSource.SubpathUrl2 = UrlEdit(aSource.SubpathUrl2, aModel, ref _Result); break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }

        private static string UrlEdit(string aUrl, MConditionTemplate aModel, ref bool aChanged)
        {
            if (string.IsNullOrEmpty(aUrl))
            {
                return aUrl;
            }
            URLEditResult _Edit = URLEditHelper.URLEditHttp(aUrl, aModel);
            if (!_Edit.Result)
            {
                return aUrl;
            }
            aChanged = true;
            return _Edit.NewValue;
        }

        /// <summary>
        /// 默认图片: the image, when listed, becomes the model's CommonString (IsSkipNull leaves an empty
        /// one alone); true when it changed.
        /// </summary>
        private static bool DefaultImageEditFun(MSeniorImgLink aSource, WordCommonEditModel aModel)
        {
            if (!aModel.Coloums.Contains(nameof(MSeniorImgLink.PicImg)) || (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.PicImg)))
            {
                return false;
            }
            WordEditResult _Edit = WordEditHelper.WordEditCommon(aSource.PicImg, aModel.CommonString);
            if (!_Edit.Result)
            {
                return false;
            }
            aSource.PicImg = _Edit.NewValue;
            return true;
        }

        /// <summary>
        /// 更新备份: each editable field's Bak takes its value.
        /// </summary>
        public static void UpdateBak(MSeniorImgLink aSource)
        {
            if (aSource == null)
            {
                return;
            }
            aSource.TagBak = aSource.Tag;
            aSource.TitleBak = aSource.Title;
            aSource.DescTextBak = aSource.DescText;
            aSource.ShowUrlBak = aSource.ShowUrl;
            aSource.TargetUrlBak = aSource.TargetUrl;
            aSource.PicImgBak = aSource.PicImg;
            aSource.SubpathText1Bak = aSource.SubpathText1;
            aSource.SubpathUrl1Bak = aSource.SubpathUrl1;
            aSource.SubpathText2Bak = aSource.SubpathText2;
            aSource.SubpathUrl2Bak = aSource.SubpathUrl2;
            aSource.PauseBak = aSource.Pause;
            aSource.RepeatBak = aSource.Repeat;
            aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
            aSource.AppLibRelationsBak = aSource.AppLibRelations;
            aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
        }
    }
}
