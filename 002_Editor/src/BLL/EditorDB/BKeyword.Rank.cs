using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.CheckRank;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 保存排名：each keyword's ranks found by the rank check (desktop, mobile, the region queried
    /// and when) written to its row, in one transaction.
    /// </summary>
    public partial class BKeyword
    {
        /// <summary>
        /// The keywords of the given UUIDs in an account's database (the given columns, or all).
        /// </summary>
        public static List<MKeyword> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            var _Wheres = new List<SqlWhere>() { keywordDal.GetWhereContain(ESqlConnectionSign.And, UUID_DESC_EDITOR_PROJ, aUUIDs) };
            return GetList(new DBHelper(aKey).Conn, _Wheres, null, null, aColumns);
        }

        public static bool _EditRank(TaskCommand aComm, DBKey aKey, ConcurrentDictionary<long, QueryResult> aResults, EQueryType aQueryType)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            try
            {
                string[] _Columns = new[] { nameof(MKeyword.RankPC), nameof(MKeyword.RankMobile), nameof(MKeyword.RankRegion), nameof(MKeyword.RankTime) };
                DateTime _Time = DateTime.Now;
                int _Current = 0;
                using (DbCommand _UpdateCommand = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _Columns))
                {
                    foreach (QueryResult _Result in aResults.Values)
                    {
                        if (aComm.IsCancel)
                        {
                            _DBHelper.Rollback();
                            return false;
                        }
                        MKeyword _Model = new MKeyword { UUID = _Result.KeyWordid, RankPC = _Result.ResultPC, RankMobile = _Result.ResultMobile, RankRegion = _Result.RankRegion, RankTime = _Time };
                        keywordDal.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                        keywordDal.SetParameter(_UpdateCommand, _Model, _Columns);
                        keywordDal.ExecuteNonQuery(_UpdateCommand);
                        MyTools.CountIncrement(ref _Current);
                        aComm.ReportValue(_Current, aResults.Count);
                    }
                }
                _DBHelper.Commit();
                return true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
    }
}
