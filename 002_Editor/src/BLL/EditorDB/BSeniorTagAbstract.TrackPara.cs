using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The two steps of UpdateTrackPara (piece .TrackUrlCheckPara) under the names it calls: UpdateStatus, which no piece
    /// holds, removes the tracking parameter from each address column named; ConvertTrackURL adds the
    /// conversion parameter to each through the first commit's DoCommon (piece .TrackUrlCheckPara, CheckPara's step).
    /// </summary>
    public partial class BSeniorTagAbstract
    {
        private static void UpdateStatus(MSeniorTagAbstract aModel, List<string> aColumns)
        {
            foreach (string aColumn in aColumns)
            {
                SetUrl(aModel, aColumn, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
            }
        }

        private static void ConvertTrackURL(MSeniorTagAbstract aModel, List<string> aColumns, string aPCPara)
        {
            DoCommon(aModel, aPCPara, aColumns);
        }

        private static void SetUrl(MSeniorTagAbstract aModel, string aColumn, Func<string, URLEditResult> aEdit)
        {
            URLEditResult aResult;
            switch (aColumn)
            {
                case nameof(MSeniorTagAbstract.TargetUrl):
                    aResult = aEdit(aModel.TargetUrl);
                    if (aResult.Result) aModel.TargetUrl = aResult.NewValue;
                    break;
                case nameof(MSeniorTagAbstract.TargetUrl1):
                    aResult = aEdit(aModel.TargetUrl1);
                    if (aResult.Result) aModel.TargetUrl1 = aResult.NewValue;
                    break;
                case nameof(MSeniorTagAbstract.TargetUrl2):
                    aResult = aEdit(aModel.TargetUrl2);
                    if (aResult.Result) aModel.TargetUrl2 = aResult.NewValue;
                    break;
            }
        }

        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorTagAbstract.TargetUrl), nameof(JW_SeniorTagAbstract.TargetUrl1), nameof(JW_SeniorTagAbstract.TargetUrl2) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorTagAbstract.TableName, EDataType.SeniorTagAbstract, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorTagAbstract.TableName, EDataType.SeniorTagAbstract, TrackUrlColumns, false);
        }
    }
}
