using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 分组批量修改出价: the name part 001 calls, around BGroup.ReadEditAdv1By (PriceEditModel).
    /// </summary>
    public partial class BGroup
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult PriceEdit(TaskCommand aComm, DBKey aKey, List<long> UUIDs, PriceEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult() { TotalCount = UUIDs.Count };
            try
            {
                _DBHelper.BeginTransaction();
                new BGroup().ReadEditAdv1By(UUIDs, aComm, _DBHelper, aData, _TreeStatus, _EditResult);
                if (aComm.IsCancel)
                {
                    _DBHelper.Rollback();
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
            return _EditResult;
        }
    }
}
