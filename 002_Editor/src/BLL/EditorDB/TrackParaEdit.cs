using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 批量增加/删除追踪参数 of a kind whose pieces hold no such job: the selected rows' address columns
    /// take the account's tracking parameter (UrlParameterEditor.AddUrlParameter) or lose it
    /// (RemoveUrlParameter), in batches of EditorConfig.TaskCount in one transaction, as the
    /// components' AddTrackPara/DelTrackPara; a changed row is tagged edited.
    /// </summary>
    internal static class TrackParaEdit
    {
        /// <summary>
        /// aColumns: each address column with the parameter to add to it; aAdd false removes instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Run(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs, string aTable, EDataType aType, Dictionary<string, string> aColumns, bool aAdd)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                List<string> _Columns = aColumns.Keys.ToList();
                DateTime _UpdateTime = DateTime.Now;
                int _TaskCurrentCount = 0;
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount))
                {
                    if (aCommand.IsCancel)
                    {
                        break;
                    }
                    List<object[]> _Rows = Select(_DBHelper, aTable, "UUID,GroupUUID,Tag", _Columns, _Part);
                    using (DbCommand _Update = UpdateCommand(_DBHelper, aTable, _Columns))
                    {
                        foreach (object[] _Row in _Rows)
                        {
                            aCommand.ReportValue(++_TaskCurrentCount, aUUIDs.Count);
                            Write(_Update, _Row, 3, _Columns, aType, _UpdateTime, _TreeStatus, (c, u) => aAdd ? UrlParameterEditor.AddUrlParameter(u, aColumns[c]) : UrlParameterEditor.RemoveUrlParameter(u));
                        }
                    }
                }
                if (aCommand.IsCancel)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error("跟踪参数编辑出错", ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Run with the computer's tracking parameter on each of aColumns (the components have one address kind).
        /// </summary>
        public static bool Run(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs, string aTable, EDataType aType, string[] aColumns, bool aAdd)
        {
            return Run(aCommand, aKey, aUUIDs, aTable, aType, aColumns.ToDictionary(c => c, c => Para(aKey, 1)), aAdd);
        }

        private static List<object[]> Select(DBHelper aDBHelper, string aTable, string aKeyColumns, List<string> aColumns, List<long> aUUIDs)
        {
            var _Rows = new List<object[]>();
            using (DbCommand _Select = aDBHelper.Conn.CreateCommand())
            {
                _Select.CommandText = "SELECT " + aKeyColumns + "," + string.Join(",", aColumns) + " FROM " + aTable
                    + " WHERE UUID IN (" + string.Join(",", aUUIDs.Select((u, i) => "@U" + i)) + ")";
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    AddParameter(_Select, "@U" + i, aUUIDs[i]);
                }
                using (DbDataReader _Reader = _Select.ExecuteReader())
                {
                    while (_Reader.Read())
                    {
                        var _Row = new object[_Reader.FieldCount];
                        _Reader.GetValues(_Row);
                        _Rows.Add(_Row);
                    }
                }
            }
            return _Rows;
        }

        private static DbCommand UpdateCommand(DBHelper aDBHelper, string aTable, List<string> aColumns)
        {
            DbCommand _Update = aDBHelper.Conn.CreateCommand();
            _Update.CommandText = "UPDATE " + aTable + " SET " + string.Join(",", aColumns.Select(c => c + "=@" + c))
                + ",Tag=@Tag,LastUpdateTime=@LastUpdateTime WHERE UUID=@UUID";
            return _Update;
        }

        /// <summary>
        /// One row (UUID, GroupUUID, Tag first, its addresses from aFirst on): each address through
        /// aEdit (column, address); a changed row is written, Default tagged Update, and its unit marked edited.
        /// </summary>
        private static bool Write(DbCommand aUpdate, object[] aRow, int aFirst, List<string> aColumns, EDataType aType, DateTime aTime, TreeEditStatusFactory aTreeStatus, Func<string, string, URLEditResult> aEdit)
        {
            bool _Changed = false;
            aUpdate.Parameters.Clear();
            for (int i = 0; i < aColumns.Count; i++)
            {
                string _Url = aRow[aFirst + i] as string;
                URLEditResult _Edit = aEdit(aColumns[i], _Url);
                if (_Edit.Result && _Edit.NewValue != _Url)
                {
                    _Url = _Edit.NewValue;
                    _Changed = true;
                }
                AddParameter(aUpdate, "@" + aColumns[i], _Url);
            }
            if (!_Changed)
            {
                return false;
            }
            ETagType _Tag = (ETagType)Convert.ToInt32(aRow[2]);
            AddParameter(aUpdate, "@Tag", (Int16)(_Tag == ETagType.Default ? ETagType.Update : _Tag));
            AddParameter(aUpdate, "@LastUpdateTime", aTime);
            AddParameter(aUpdate, "@UUID", aRow[0]);
            aUpdate.ExecuteNonQuery();
            aTreeStatus.Add(aType, Convert.ToInt64(aRow[1]));
            return true;
        }

        private static void AddParameter(DbCommand aCommand, string aName, object aValue)
        {
            DbParameter _Parameter = aCommand.CreateParameter();
            _Parameter.ParameterName = aName;
            _Parameter.Value = aValue ?? DBNull.Value;
            aCommand.Parameters.Add(_Parameter);
        }

        /// <summary>
        /// The account's tracking parameter (DafaultValueConfig.DefaultXLPara): 1 the computer's, 2 the mobile's.
        /// </summary>
        public static string Para(DBKey aKey, int aDevice)
        {
            return string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, aDevice);
        }
    }
}
