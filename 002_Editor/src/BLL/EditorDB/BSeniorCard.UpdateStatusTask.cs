using Editor.DalInterface.EditorDB;
using System;
using Editor.DalInterface.Basic;
using Editor.Domain.EditorDB;
using Editor.DalInterface;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using System.Text;
using Editor.Domain.Common;
using System.Collections.Generic;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using System.Data.SQLite;
using Editor.Domain.Error;
using Editor.Domain.CommEnum;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
#if BSENIORCARD_TARGETUSER_URLSTRING // an instance worker over columns URLString/MobileURL/TargetUserLocation/TargetUserGender (EditorColumn) and tags ETagType.Raw/Green that no table or enum holds, and ISeniorCard.GetSelectUnionComm; nothing creates or calls it
        //更新优选创意本地状态
        private void UpdateStatusTask(TaskCommand aComm, object aModel)
        {
            try
            {
                // The task argument is a list of UUIDs. If it is any other type, this is null and
                // the filter below gets no list.
                var taskUuid = aModel as List<long>;
                // A false result means an earlier step of the run failed, so this task does
                // nothing.
                if (!_TaskResult)
                {
                    return;
                }
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, TextResource.UserManualCannel);
                    return;
                }
                //启用模版
                MConditionTemplate _NewTemplate = new MConditionTemplate();
                // The template is copied because its URLString is rewritten for every record.
                // Without the copy, aTemplate would keep the last record's URL.
                _NewTemplate.Copy(aTemplate);
                List<SqlWhere> _AllWhere = new List<SqlWhere>();
                var tmpWhere = BSeniorCard._SeniorCard.GetWhereContain(ESqlConnectionSign.And, EditorColumn.UUID, taskUuid);
                _AllWhere.Add(tmpWhere);
                //先查询出数据
                SqlColumn[] aColumns =
                {
                    new SqlColumn() { TableName = JW_SeniorCard.TableName, ColumnName = EditorColumn.UUID },
                    new SqlColumn() { TableName = JW_SeniorCard.TableName, ColumnName = EditorColumn.GroupUUID },
                    new SqlColumn() { TableName = JW_SeniorCard.TableName, ColumnName = EditorColumn.PlanUUID },
                    new SqlColumn() { TableName = JW_SeniorCard.TableName, ColumnName = EditorColumn.URLString },
                    new SqlColumn() { TableName = JW_SeniorCard.TableName, ColumnName = EditorColumn.LocalStatus },
                    new SqlColumn() { TableName = JW_SeniorCard.TableName, ColumnName = EditorColumn.MobileURL },
                    new SqlColumn() { TableName = JW_SeniorCard.TableName, ColumnName = EditorColumn.Tag },
                };
                // The update and tag commands are built once and reused for every row. Only their
                // parameters change per record.
                using (var selectComm = BSeniorCard._SeniorCard.GetSelectUnionComm(_DBHelper.Conn, _AllWhere, null, null))
                using (var updateComm = BSeniorCard._SeniorCard.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                using (var defaultTagComm = BSeniorCard._SeniorCard.GetDefaultTagCommand(_DBHelper.Conn, 0))
                using (DbDataReader reader = BSeniorCard._SeniorCard.ExecuteReader(selectComm))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            if (!_TaskResult)
                            {
                                return;
                            }
                            if (aComm.IsCancel)
                            {
                                aComm.Complate(null, null, TextResource.UserManualCannel);
                                return;
                            }
                            MSeniorCard aModel1 = new MSeniorCard();
                            BSeniorCard.ReaderToModel(reader, aModel1, aColumns);
                            object temp = null;
                            // Location and gender are not in aColumns, so they are read straight
                            // from the reader. They fill the PName and GName placeholders of the
                            // URL template.
                            temp = reader[EditorColumn.TargetUserLocation];
                            if (temp != DBNull.Value)
                            {
                                aModel1.PName = temp.ToString();
                            }

                            temp = reader[EditorColumn.TargetUserGender];
                            if (temp != DBNull.Value)
                            {
                                aModel1.GName = temp.ToString();
                            }

                            StringBuilder str = new StringBuilder();
                            str.Append(_NewTemplate.TargetURL.ToString());
                            var mmm = new ParameterValue
                            {
                                GName = aModel1.GName,
                                PName = aModel1.PName,
                                AID = aKey.Key,
                                GID = aModel1.GroupID.ToString(),
                                PID = aModel1.PlanID.ToString()
                            };
                            
                            //管控展示URL
                            TemplateTranslate.TemplateTranslateFun(_NewTemplate, mmm, str);
                            // This overwrites the shared copy for each record, so URLEditFun and
                            // the column list below always see the current record's URL.
                            _NewTemplate.URLModel.URLString = str.ToString();

                            // A record that fails URLEditFun is not written. Progress is reported
                            // again without raising the current count or the success count.
                            if (!URLEditFun(aModel1, _NewTemplate))
                            {
                                //不符合条件取消更新
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }

                            //更新创意校验的结果
                            var errList = BSeniorCard.ToValid(aKey, aModel1, _NewTemplate.URLModel.Coloums, true);
                            List<LocalStatusModel> errLocal = null;
                            if (errList != null && errList.Count > 0)
                            {
                                errLocal = new List<LocalStatusModel>();
                                foreach (ValidResult i in errList)
                                {
                                    LocalStatusModel aLocal = new LocalStatusModel();
                                    aLocal.ColumnName = i.ColumnName;
                                    aLocal.ErrorCode = i.ErrorCode;
                                    errLocal.Add(aLocal);
                                }
                            }

                            // The merge replaces only the statuses of columns the template
                            // touches. For example, stored errors on columns A and X with template
                            // columns {A, B} and a new error on B give X plus the new B. Errors on
                            // other columns are kept.
                            var localList = JsonHelper.Deserialize<List<LocalStatusModel>>(aModel1.LocalStatus);
                            if (errLocal != null && errLocal.Count > 0)
                            {
                                if (localList == null)
                                {
                                    localList = new List<LocalStatusModel>();
                                }
                                else
                                {
                                    localList.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                }
                                localList.AddRange(errLocal);
                            }
                            else
                            {
                                if (localList != null)
                                {
                                    localList.RemoveAll(e => _NewTemplate.URLModel.Coloums.Contains(e.ColumnName));
                                }
                            }
                            // An empty status list is stored as an empty string, not as a
                            // serialized empty array.
                            if (localList == null || localList.Count == 0)
                            {
                                aModel1.LocalStatus = "";
                            }
                            else
                            {
                                aModel1.LocalStatus = JsonHelper.SerializeObject(localList);
                            }
                            // Only Raw tags are promoted to Green. Other tags keep their value.
                            if (aModel1.Tag == ETagType.Raw)
                            {
                                aModel1.Tag = ETagType.Green;
                            }
                            aModel1.LastUpdateTime = _UpdateTime;

                            // The UUID is set separately from the update columns because it
                            // selects the row to update.
                            BSeniorCard._SeniorCard.SetParameter(updateComm, EditorColumn.UUID, aModel1.UUID);
                            BSeniorCard._SeniorCard.SetParameter(updateComm, aModel1, _UpdateColumns.ToArray());
                            BSeniorCard._SeniorCard.ExecuteNonQuery(updateComm);

                            //未校验前默认绿色
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                BSeniorCard._SeniorCard.SetParameter(defaultTagComm, EditorColumn.UUID, aModel1.UUID);
                                BSeniorCard._SeniorCard.ExecuteNonQuery(defaultTagComm);
                            }
                            // The group is recorded so the tree status for that group can be
                            // refreshed after the run.
                            _TreeStatus.Add(EDataType.SeniorCard, aModel1.GroupUUID);
                            // The counters are passed by reference so the increments land in the
                            // shared fields read by progress and results.
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Any exception ends the whole loop and marks the run as failed. Rows already
                // updated stay updated.
                _TaskResult = false;
            }
        }
#endif

    }
}
