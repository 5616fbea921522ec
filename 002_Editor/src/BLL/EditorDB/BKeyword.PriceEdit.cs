using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关键词批量修改出价: the entry PriceEditCommand calls, around the first commit's PriceEditTask
    /// (BKeyword.CopyTransferTasks), which takes the selected keywords as a condition template on their UUIDs.
    /// </summary>
    public partial class BKeyword
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult PriceEdit(TaskCommand aComm, DBKey aKey, List<long> UUIDs, PriceEditModel aData)
        {
            var _EditResult = new AdvEditResult() { TotalCount = UUIDs.Count };
            var _Template = new MConditionTemplate();
            _Template.Conditionitems.Add(new MConditionItem() { ParameterName = nameof(MKeyword.UUID), ParameterValue = string.Join(",", UUIDs) });
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            try
            {
                _EditResult.Result = new BKeyword().PriceEditTask(aComm, _Template, aData, aKey, _DBHelper, _EditResult);
                if (_EditResult.Result)
                {
                    _DBHelper.Commit();
                }
                else
                {
                    _DBHelper.Rollback();
                }
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
    }
}
