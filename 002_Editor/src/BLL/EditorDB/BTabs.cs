using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 标签：the account's keyword tags (JW_Tabs: name and colour), as the tag backup reads them
    /// and its restore adds them.
    /// </summary>
    public partial class BTabs
    {
        private static ITabs _Dal = DalFactory.EditorDB.Tabs;

        public static int Insert(DbConnection aConn, List<MTabs> aList)
        {
            try
            {
                int _Result = 0;
                DbCommand _Comm = _Dal.GetInsertCommand(aConn);
                foreach (MTabs _Model in aList)
                {
                    _Dal.SetParameter(_Comm, _Model);
                    _Result += _Dal.ExecuteNonQuery(_Comm);
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// The tags matching aWheres (all tags when null); null when the query failed.
        /// </summary>
        public static List<MTabs> GetList(DbConnection aConn, List<SqlWhere> aWheres)
        {
            try
            {
                var _List = new List<MTabs>();
                DbCommand _Comm = _Dal.GetSelectCommand(aConn, aWheres, null, null);
                using (DbDataReader _Reader = _Dal.ExecuteReader(_Comm))
                {
                    while (_Reader != null && _Reader.Read())
                    {
                        var _Model = new MTabs();
                        _Model.SqlSetUUID(_Reader["UUID"]);
                        _Model.SqlSetID(_Reader["ID"]);
                        _Model.SqlSetTabsName(_Reader["TabsName"]);
                        _Model.SqlSetKeywordIDs(_Reader["KeywordIDs"]);
                        _Model.SqlSetKeywordUUIDs(_Reader["KeywordUUIDs"]);
                        _Model.SqlSetTagColor(_Reader["TagColor"]);
                        _List.Add(_Model);
                    }
                }
                return _List;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
    }
}
