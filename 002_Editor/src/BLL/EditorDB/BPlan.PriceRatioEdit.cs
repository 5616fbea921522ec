using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 计划批量修改调价幅度: each selected plan's mobile price ratio (PriceRatio) by a PriceEditModel
    /// rule, in one transaction, as the groups' and keywords' PriceEdit; the new ratio is checked as
    /// the download checks it (GroupMobilePriceRatioValidate) and its error kept in LocalStatus.
    /// </summary>
    public partial class BPlan
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult PriceRatioEdit(TaskCommand aComm, DBKey aKey, List<long> UUIDs, PriceEditModel aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                string _ValidColumn = nameof(MPlan.PriceRatio);
                string[] _UpdateColumns = new[] { nameof(MPlan.PriceRatio), nameof(MPlan.LocalStatus), nameof(MPlan.Tag), nameof(MPlan.LastUpdateTime) };
                SqlColumn[] _SelectColumns = new[] { "UUID", "PriceRatio", "LocalStatus", "Tag" }.Select(c => new SqlColumn(c)).ToArray();
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                _EditResult.TotalCount = _TaskTotalCount;
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    var _Wheres = new List<SqlWhere>() { planDal.GetWhereContain(ESqlConnectionSign.And, "UUID", _Part) };
                    using (DbCommand _SelectCommand = planDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = planDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand _DefaultTagCommand = planDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = planDal.ExecuteReader(_SelectCommand))
                    {
                        while (_Reader != null && _Reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                break;
                            }
                            MPlan _Model = new MPlan();
                            ReaderToModel(_Reader, _Model, _SelectColumns);
                            double _Ratio = PriceEditHelper.GetPrice(_Model.PriceRatio, aData);
                            if (_Ratio <= 0)
                            {
                                _Ratio = 0;
                            }
                            if (_Ratio == _Model.PriceRatio)
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }
                            _Model.PriceRatio = _Ratio;
                            // the ratio's earlier error goes; a new one comes in
                            ValidResult _Valid = GroupMobilePriceRatioValidate.Validate(_Model.PriceRatio);
                            List<LocalStatusModel> _Status = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                            if (_Status != null)
                            {
                                _Status.RemoveAll(e => e.ColumnName == _ValidColumn);
                            }
                            if (_Valid.IsError)
                            {
                                if (_Status == null)
                                {
                                    _Status = new List<LocalStatusModel>();
                                }
                                _Status.Add(new LocalStatusModel() { ColumnName = _ValidColumn, ErrorCode = _Valid.ErrorCode });
                            }
                            _Model.LocalStatus = _Status == null || _Status.Count == 0 ? "" : JsonHelper.SerializeObject(_Status);
                            if (_Model.Tag == ETagType.Default)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            _Model.LastUpdateTime = _UpdateTime;
                            planDal.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                            planDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                            planDal.ExecuteNonQuery(_UpdateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                planDal.SetParameter(_DefaultTagCommand, "UUID", _Model.UUID);
                                planDal.ExecuteNonQuery(_DefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.Plan, -1);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                        }
                    }
                }
                if (aComm.IsCancel)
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
            catch (Exception e)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
    }
}
