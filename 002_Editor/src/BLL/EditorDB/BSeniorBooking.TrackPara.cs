using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorBooking: the calls of the batch tracking commands: 设置Url追踪 around BSeniorBooking.StartUrlEdit's worker;
    /// 批量增加/删除追踪参数 (no piece of this kind holds them) over TrackParaEdit, on the kind's address columns.
    /// </summary>
    public partial class BSeniorBooking
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorBooking.TargetUrl), nameof(JW_SeniorBooking.SubpathUrl1), nameof(JW_SeniorBooking.SubpathUrl2), nameof(JW_SeniorBooking.SubpathUrl3) };

        /// <summary>
        /// 设置Url追踪: the entry BatchTrackPara calls, around BSeniorBooking.StartUrlEdit's worker (StartURLEdit): one
        /// transaction, the tree status committed after it; a cancel or a failed batch keeps none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            BSeniorBooking _Task = new BSeniorBooking()
            {
                aKey = aKey,
                _DBHelper = new DBHelper(aKey),
                _TreeStatus = new TreeEditStatusFactory(aKey),
                _UpdateColumns = new List<string>(aTemplate.URLModel.Coloums) { nameof(MSeniorBooking.LocalStatus), nameof(MSeniorBooking.Tag), nameof(MSeniorBooking.LastUpdateTime) },
                _UpdateTime = System.DateTime.Now
            };
            AdvEditResult _EditResult = new AdvEditResult() { TotalCount = UUIDs.Count };
            _Task._DBHelper.BeginTransaction();
            try
            {
                _Task.StartURLEdit(aComm, _EditResult, UUIDs, aTemplate);
                if (!_EditResult.Result)
                {
                    _Task._DBHelper.Rollback();
                    return _EditResult;
                }
                _Task._DBHelper.Commit();
                _Task._TreeStatus.Commit();
                return _EditResult;
            }
            finally
            {
                _Task._DBHelper.ReleaseWriter();
            }
        }

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorBooking.TableName, EDataType.SeniorBooking, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorBooking.TableName, EDataType.SeniorBooking, TrackUrlColumns, false);
        }
    }
}
