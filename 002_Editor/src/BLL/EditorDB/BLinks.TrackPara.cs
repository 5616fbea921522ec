using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        /// <summary>
        /// BLinks.TrackParaAdd's AddTrackParaScope (AddTrackPara sets it and runs ProcessValidLinks on each batch), which no piece
        /// holds: its fields as DelTrackParaScope's, and its batch step the add-parameter pass of BLinks.ColumnTasks's
        /// CheckColumn (out: a task framework no part holds) in DelTrackParaScope.SyncLocalStatus' form.
        /// </summary>
        private sealed class AddTrackParaScope
        {
            public TaskCommand aCommand;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public bool _TaskResult;
            public string[] _UpdateColumn;
            public List<string> _ValidColumns;
            public string _PCPara;
            public string _MPara;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;

            internal void ProcessValidLinks(List<long> taskUuid)
            {
                try
                {
                    if (aCommand.IsCancel || !_TaskResult)
                        return;

                    var wheres = new List<SqlWhere>();
                    wheres.Add(linkDal.GetWhereContain(ESqlConnectionSign.And, CLinks.UUID, taskUuid));

                    var comm = linkDal.GetSelectCommand(_DBHelper.Conn, wheres, null, null);
                    var updatecomm = linkDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn);
                    var setagcomm = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0);

                    using (var reader = linkDal.ExecuteReader(comm))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MLinks model = new MLinks();
                                ReaderToModel(reader, model);

                                if (!ReplaceLinkUrls(model, _ValidColumns, _PCPara, _MPara))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                var validResultList = ToValid(aKey, model);
                                List<LocalStatusModel> localStatusList = null;
                                if (validResultList != null && validResultList.Count > 0)
                                {
                                    localStatusList = new List<LocalStatusModel>();
                                    foreach (var validResult in validResultList)
                                    {
                                        var localStatus = new LocalStatusModel();
                                        localStatus.ColumnName = validResult.ColumnName;
                                        localStatus.ErrorCode = validResult.ErrorCode;
                                        localStatusList.Add(localStatus);
                                    }
                                }

                                var LocalStatusListOld = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);

                                if (localStatusList != null && localStatusList.Count > 0)
                                {
                                    if (LocalStatusListOld == null)
                                        LocalStatusListOld = new List<LocalStatusModel>();
                                    else
                                        LocalStatusListOld.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));
                                    LocalStatusListOld.AddRange(localStatusList);
                                }
                                else if (LocalStatusListOld != null)
                                    LocalStatusListOld.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));

                                if (LocalStatusListOld == null || LocalStatusListOld.Count == 0)
                                    model.LocalStatus = "";
                                else
                                    model.LocalStatus = JsonHelper.SerializeObject(LocalStatusListOld);

                                if (model.Tag == ETagType.Default)
                                    model.Tag = ETagType.Update;

                                model.LastUpdateTime = _UpdateTime;
                                linkDal.SetParameter(updatecomm, CLinks.UUID, model.UUID);
                                linkDal.SetParameter(updatecomm, model, _UpdateColumn.ToArray());
                                linkDal.ExecuteNonQuery(updatecomm);

                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    linkDal.SetParameter(setagcomm, CLinks.UUID, model.UUID);
                                    linkDal.ExecuteNonQuery(setagcomm);
                                }

                                _TreeStatus.Add(EDataType.Links, model.GroupUUID);

                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(163126), ex);
                    _TaskResult = false;
                }
            }
        }
    }
}
