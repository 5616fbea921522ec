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
    /// 批量增加/删除追踪参数 of a kind whose pieces hold no such job (keyword, idea, sublink): the
    /// selected rows' address columns take the account's tracking parameter (UrlParameterEditor.
    /// AddUrlParameter) or lose it (RemoveUrlParameter), in batches of EditorConfig.TaskCount in one
    /// transaction, as the components' AddTrackPara/DelTrackPara; a changed row is tagged edited.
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
                    var _Rows = new List<object[]>();
                    using (DbCommand _Select = _DBHelper.Conn.CreateCommand())
                    {
                        _Select.CommandText = "SELECT UUID,GroupUUID,Tag," + string.Join(",", _Columns) + " FROM " + aTable
                            + " WHERE UUID IN (" + string.Join(",", _Part.Select((u, i) => "@U" + i)) + ")";
                        for (int i = 0; i < _Part.Count; i++)
                        {
                            AddParameter(_Select, "@U" + i, _Part[i]);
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
                    using (DbCommand _Update = _DBHelper.Conn.CreateCommand())
                    {
                        _Update.CommandText = "UPDATE " + aTable + " SET " + string.Join(",", _Columns.Select(c => c + "=@" + c))
                            + ",Tag=@Tag,LastUpdateTime=@LastUpdateTime WHERE UUID=@UUID";
                        foreach (object[] _Row in _Rows)
                        {
                            aCommand.ReportValue(++_TaskCurrentCount, aUUIDs.Count);
                            bool _Changed = false;
                            _Update.Parameters.Clear();
                            for (int i = 0; i < _Columns.Count; i++)
                            {
                                string _Url = _Row[3 + i] as string;
                                URLEditResult _Edit = aAdd ? UrlParameterEditor.AddUrlParameter(_Url, aColumns[_Columns[i]]) : UrlParameterEditor.RemoveUrlParameter(_Url);
                                if (_Edit.Result && _Edit.NewValue != _Url)
                                {
                                    _Url = _Edit.NewValue;
                                    _Changed = true;
                                }
                                AddParameter(_Update, "@" + _Columns[i], _Url);
                            }
                            if (!_Changed)
                            {
                                continue;
                            }
                            ETagType _Tag = (ETagType)Convert.ToInt32(_Row[2]);
                            AddParameter(_Update, "@Tag", (Int16)(_Tag == ETagType.Default ? ETagType.Update : _Tag));
                            AddParameter(_Update, "@LastUpdateTime", _UpdateTime);
                            AddParameter(_Update, "@UUID", _Row[0]);
                            _Update.ExecuteNonQuery();
                            _TreeStatus.Add(aType, Convert.ToInt64(_Row[1]));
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
