using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorAndroidDetail.TrackUrlCheckPara calls and no piece holds: the page worker TaskUpdateURLByPage that its
    /// TrackURL hands each batch of UUIDs to, and the two UpdateTrackPara steps (TrackLocalStatus,
    /// ConvTrackPara): the tracking parameter removed from, then (conversion on) the conversion parameter
    /// added to, each named address column, as BSeniorCard.TrackPara. Also 批量增加/删除追踪参数 (AddTrackPara,
    /// DelTrackPara), which 001's BatchTrackPara calls: the first commit's (BSeniorAndroidDetail.QueriesChecksEdits, BSeniorAndroidDetail.TrackParaAddDelete) are written for another
    /// model's columns (under #if), so they run over TrackParaEdit, as BSeniorBanner.TrackPara.
    /// </summary>
    public partial class BSeniorAndroidDetail
    {
        /// <summary>
        /// Edits one batch of rows with the template, on the connection whose transaction TrackURL holds:
        /// each row's URL text is built from the template with its plan and group (as
        /// BSeniorArticleDetail.CheckCreateUrlBySenior), a changed row is checked, tagged and written, its group marked.
        /// </summary>
        private static void TaskUpdateURLByPage(TaskCommand aComm, DBKey aKey, List<long> aUuids, MConditionTemplate aTemplate)
        {
            if (aComm.IsCancel || aUuids == null || aUuids.Count == 0)
            {
                return;
            }
            DBHelper _DBHelper = new DBHelper(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            List<string> _Columns = aTemplate.URLModel.Coloums ?? new List<string>();
            List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorAndroidDetail.Tag), nameof(JW_SeniorAndroidDetail.LocalStatus), nameof(JW_SeniorAndroidDetail.LastUpdateTime) };
            _UpdateColumns.AddRange(_Columns);
            DateTime _UpdateTime = DateTime.Now;
            MConditionTemplate _NewTemplate = new MConditionTemplate();
            _NewTemplate.Copy(aTemplate);
            List<SqlWhere> _Wheres = new List<SqlWhere>() { fDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.UUID), aUuids) };
            using (DbCommand _SelectCommand = fDal.GetSelectUnionCommand(_DBHelper.Conn, _Wheres, null, null))
            using (DbCommand _UpdateCommand = fDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
            using (DbCommand _DefaultTagCommand = fDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
            using (DbDataReader _Reader = fDal.ExecuteReader(_SelectCommand))
            {
                while (_Reader != null && _Reader.Read())
                {
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    MSeniorAndroidDetail _Model = new MSeniorAndroidDetail();
                    ReaderToModel(_Reader, _Model);
                    ParameterValue _Value = new ParameterValue()
                    {
                        // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor)
                        GName = _Reader["PName"] == DBNull.Value ? null : _Reader["PName"].ToString(),
                        PName = _Reader["GName"] == DBNull.Value ? null : _Reader["GName"].ToString(),
                        AID = MyConvert.ToLong(aKey.Key),
                        PID = _Model.PlanID,
                        GID = _Model.GroupID
                    };
                    StringBuilder _Url = new StringBuilder(_NewTemplate.TargetURL ?? string.Empty);
                    UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _Value, _Url);
                    _NewTemplate.URLModel.URLString = _Url.ToString();
                    if (!URLEditFun(_Model, _NewTemplate))
                    {
                        continue;
                    }
                    List<LocalStatusModel> _Status = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus) ?? new List<LocalStatusModel>();
                    _Status.RemoveAll(e => _Columns.Contains(e.ColumnName));
                    foreach (ValidResult _Error in ToValid(aKey, _Model, _Columns, true))
                    {
                        _Status.Add(new LocalStatusModel() { ColumnName = _Error.ColumnName, ErrorCode = _Error.ErrorCode });
                    }
                    _Model.LocalStatus = _Status.Count == 0 ? "" : JsonHelper.SerializeObject(_Status);
                    if (_Model.Tag == ETagType.Default)
                    {
                        _Model.Tag = ETagType.Update;
                    }
                    _Model.LastUpdateTime = _UpdateTime;
                    fDal.SetParameter(_UpdateCommand, nameof(JW_SeniorAndroidDetail.UUID), _Model.UUID);
                    fDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                    fDal.ExecuteNonQuery(_UpdateCommand);
                    if (EditorConfig.IgnoreTagCheck == 0)
                    {
                        fDal.SetParameter(_DefaultTagCommand, nameof(JW_SeniorAndroidDetail.UUID), _Model.UUID);
                        fDal.ExecuteNonQuery(_DefaultTagCommand);
                    }
                    _TreeStatus.Add(EDataType.SeniorAndroidDetail, _Model.GroupUUID);
                }
            }
            _TreeStatus.Commit();
        }

        private static void TrackLocalStatus(MSeniorAndroidDetail aModel, List<string> aColumns)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        private static void ConvTrackPara(MSeniorAndroidDetail aModel, List<string> aColumns, string aPCPara)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditor.AddUrlParameter(aUrl, aPCPara));
        }

        private static void EditUrls(MSeniorAndroidDetail aModel, List<string> aColumns, Func<string, URLEditResult> aEdit)
        {
            foreach (string _Column in aColumns)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorAndroidDetail.TargetUrl): _Edit = aEdit(aModel.TargetUrl); if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue; break;
                    case nameof(MSeniorAndroidDetail.AndroiddownloadUrl): _Edit = aEdit(aModel.AndroiddownloadUrl); if (_Edit.Result) aModel.AndroiddownloadUrl = _Edit.NewValue; break;
                }
            }
        }
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorAndroidDetail.TargetUrl), nameof(JW_SeniorAndroidDetail.AndroiddownloadUrl) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorAndroidDetail.TableName, EDataType.SeniorAndroidDetail, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorAndroidDetail.TableName, EDataType.SeniorAndroidDetail, TrackUrlColumns, false);
        }
    }
}
