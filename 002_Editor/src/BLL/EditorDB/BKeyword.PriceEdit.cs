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
    /// 关键词批量修改出价: each selected keyword's bid by a PriceEditModel rule, in one transaction,
    /// as the keywords' PriceEditTask (a keyword without its own bid, Price 0, starts from its
    /// group's price; a result of zero or below is stored as 0).
    /// </summary>
    public partial class BKeyword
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
                string[] _EditColumns = new[] { nameof(MKeyword.Price) };
                string[] _UpdateColumns = new[] { nameof(MKeyword.Price), nameof(MKeyword.LocalStatus), nameof(MKeyword.Tag), nameof(MKeyword.LastUpdateTime) };
                SqlColumn[] _SelectColumns = new[] { "UUID", "GroupUUID", "Price", "LocalStatus", "Tag" }.Select(c => new SqlColumn(c)).ToArray();
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                _EditResult.TotalCount = _TaskTotalCount;
                var _GroupPrices = new Dictionary<long, double>();
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    var _Wheres = new List<SqlWhere>() { keywordDal.GetWhereContain(ESqlConnectionSign.And, "UUID", _Part) };
                    using (DbCommand _SelectCommand = keywordDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand _DefaultTagCommand = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = keywordDal.ExecuteReader(_SelectCommand))
                    {
                        while (_Reader != null && _Reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                break;
                            }
                            MKeyword _Model = new MKeyword();
                            ReaderToModel(_Reader, _Model, _SelectColumns);
                            double _Price = _Model.Price;
                            if (_Price == 0)
                            {
                                _Price = GroupPrice(_DBHelper, _Model.GroupUUID, _GroupPrices);
                            }
                            _Price = PriceEditHelper.GetPrice(_Price, aData);
                            if (_Price <= 0)
                            {
                                _Price = 0;
                            }
                            // an unchanged bid is not written
                            if (_Price == _Model.Price)
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }
                            _Model.Price = _Price;
                            _Model.LocalStatus = MergeLocalStatus(_Model.LocalStatus, ToValid(aKey, _Model, _EditColumns, true), _EditColumns);
                            if (_Model.Tag == ETagType.Default)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            _Model.LastUpdateTime = _UpdateTime;
                            keywordDal.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                            keywordDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                            keywordDal.ExecuteNonQuery(_UpdateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                keywordDal.SetParameter(_DefaultTagCommand, "UUID", _Model.UUID);
                                keywordDal.ExecuteNonQuery(_DefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.Keyword, _Model.GroupUUID);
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

        private static double GroupPrice(DBHelper aDBHelper, long aGroupUUID, Dictionary<long, double> aPrices)
        {
            double _Price;
            if (!aPrices.TryGetValue(aGroupUUID, out _Price))
            {
                MGroup _Group = BGroup.GetByIndex(aDBHelper.Conn, aGroupUUID, new SqlColumn("Price"));
                _Price = _Group == null ? 0 : _Group.Price;
                aPrices[aGroupUUID] = _Price;
            }
            return _Price;
        }
    }
}
