using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 分组批量修改出价: each selected group's price by a PriceEditModel rule, in one transaction, as
    /// the groups' price batch (ReadEditAdv1By) and the keywords' PriceEdit (a result of zero or
    /// below is stored as 0; an unchanged price is not written).
    /// </summary>
    public partial class BGroup
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult PriceEdit(TaskCommand aComm, DBKey aKey, List<long> UUIDs, PriceEditModel aData)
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
                string[] _UpdateColumns = new[] { nameof(MGroup.Price), nameof(MGroup.Tag), nameof(MGroup.LastUpdateTime) };
                SqlColumn[] _SelectColumns = new[] { "UUID", "PlanUUID", "Price", "Tag" }.Select(c => new SqlColumn(c)).ToArray();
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
                    var _Wheres = new List<SqlWhere>() { GroupDal.GetWhereContain(ESqlConnectionSign.And, "UUID", _Part) };
                    using (DbCommand _SelectCommand = GroupDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = GroupDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbDataReader _Reader = GroupDal.ExecuteReader(_SelectCommand))
                    {
                        while (_Reader != null && _Reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                break;
                            }
                            MGroup _Model = new MGroup();
                            ReaderToModel(_Reader, _Model, _SelectColumns);
                            double _Price = PriceEditHelper.GetPrice(_Model.Price, aData);
                            if (_Price <= 0)
                            {
                                _Price = 0;
                            }
                            if (_Price == _Model.Price)
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }
                            _Model.Price = _Price;
                            if (_Model.Tag == ETagType.Default)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            _Model.LastUpdateTime = _UpdateTime;
                            GroupDal.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                            GroupDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                            GroupDal.ExecuteNonQuery(_UpdateCommand);
                            _TreeStatus.Add(EDataType.Group, _Model.PlanUUID);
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
