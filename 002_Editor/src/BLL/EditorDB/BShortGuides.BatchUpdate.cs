/*
 * Applies one string value to one chosen column of every short-guide row whose UUID is in the
 * given list, re-validates each changed row and writes it back. BatchUpdate first fixes the set of
 * columns to write, then runs a lambda once over the whole UUID list. The lambda selects the
 * matching rows through shortGuidesDal and copies the value into the matching model property. It
 * then merges fresh validation errors into the row's JSON LocalStatus, marks Tag and
 * LastUpdateTime, and runs one prepared update command per row. Progress is reported after each
 * row, cancellation is checked before each row, and any exception is logged and makes the method
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        /// <summary>
        /// 选中批量修改
        /// </summary>
        /// <param name="aComm">Task执行句柄</param>
        /// <param name="aData">更新后的值</param>
        /// <param name="aColumn">需更新的列</param>
        /// <param name="aKey">验证条件</param>
        /// <param name="aTaskUuid">需执行的对象</param>
        /// <returns>执行结果</returns>
        public bool BatchUpdate(TaskCommand aComm, string aData, string aColumn, Editor.Domain.Common.DBKey aKey, List<long> aTaskUuid)
        {
            // The helper built from aKey supplies the single connection that the select, update
            // and tag commands all share below.
            var _DBHelper = new DBHelper(aKey);
            // A new factory local to this call; the group of each row that gets written is added
            // to it after its update.
            var _TreeStatus = new TreeEditStatusFactory();
            // Result flag captured by the lambda. Only the catch block sets it to false, so it
            // stays true for a finished, cancelled or empty run.
            bool _TaskResult = true;

            // The same array built from this list is passed both to GetUpdateCommand and to
            // SetParameter, so the command's columns and the values set per row always line up.
            // Example: with IgnoreTagCheck 0 and aColumn Title1 the list is LocalStatus,
            // LastUpdateTime, Tag, Title1; with any other setting Tag is left out and three
            // columns are written.
            var _UpdateColumns = new List<string>();
            _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CShortGuides.LocalStatus);
            _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CShortGuides.LastUpdateTime);
            // Tag is written only when the tag check is on. The same condition later decides
            // whether the tag command runs for each row.
            if (Editor.Domain.Config.EditorConfig.IgnoreTagCheck == 0)
            {
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CShortGuides.Tag);
            }
            // The target column goes last, after the status, time and tag columns that every
            // updated row also gets.
            _UpdateColumns.Add(aColumn);

            // Taken once before any row is read, so every row changed by this batch gets the same
            // LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;

            // The progress total is the number of requested UUIDs, not the number of rows the
            // select returns. If 10 UUIDs are passed but only 8 rows match, the last report is 8
            // of 10.
            var _TaskTotalCount = aTaskUuid.Count;
            var _TaskCurrentCount = 0;

            // The lambda is invoked exactly once, synchronously, with the full list. It shares
            // _TaskResult, _TaskCurrentCount, _UpdateColumns and _UpdateTime with the method body
            // through closure.
            Action<List<long>> action = (taskUuid) =>
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    // A cancel requested before the work starts returns before any command is
                    // built, and the method still returns true.
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    // A single condition, UUID contained in the list and joined with And, so one
                    // select fetches all requested rows at once.
                    var _SqlWhere = new List<SqlWhere>();
                    var _Where = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, taskUuid);
                    _SqlWhere.Add(_Where);
                    // The select passes null for its three remaining arguments, so only the UUID
                    // filter shapes the query.
                    using (var _SelectCommand = shortGuidesDal.GetSelectCommand(_DBHelper.Conn, _SqlWhere, null, null, null))
                    {
                        // The update command is built once for the whole batch and reused for
                        // every row; only its parameter values change per row.
                        using (var _UpdateCommand = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            // The tag command is created whether or not the tag check is on, but
                            // it is only executed for a row when IgnoreTagCheck is 0.
                            using (var _TagCommand = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (var _Reader = shortGuidesDal.ExecuteReader(_SelectCommand))
                                {
                                    // When no reader comes back, no row is touched, no progress is
                                    // reported and the method returns true.
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult)
                                            {
                                                return;
                                            }
                                            // Cancellation is checked per row, so rows already
                                            // written stay written. The return leaves all the
                                            // using blocks, disposing the reader and the three
                                            // commands.
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }

                                            // A fresh model for each row, filled from the reader's
                                            // current row, so no value carries over from the
                                            // previous row.
                                            var _Item = new MShortGuides();
                                            ReaderToModel(_Reader, _Item);

                                            // Maps the column name to the model property of the
                                            // same name and assigns aData as a string. A name that
                                            // matches none of these cases leaves the model as
                                            // read, so the update writes the read value back to
                                            // that column.
                                            switch (aColumn)
                                            {
                                                #region Title1
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Title1:
                                                    {
                                                        _Item.Title1 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Title2
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Title2:
                                                    {
                                                        _Item.Title2 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Title3
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Title3:
                                                    {
                                                        _Item.Title3 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Title4
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Title4:
                                                    {
                                                        _Item.Title4 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text11
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text11:
                                                    {
                                                        _Item.Text11 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text12
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text12:
                                                    {
                                                        _Item.Text12 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text13
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text13:
                                                    {
                                                        _Item.Text13 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text14
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text14:
                                                    {
                                                        _Item.Text14 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text21
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text21:
                                                    {
                                                        _Item.Text21 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text22
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text22:
                                                    {
                                                        _Item.Text22 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text23
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text23:
                                                    {
                                                        _Item.Text23 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text24
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text24:
                                                    {
                                                        _Item.Text24 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text31
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text31:
                                                    {
                                                        _Item.Text31 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text32
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text32:
                                                    {
                                                        _Item.Text32 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text33
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text33:
                                                    {
                                                        _Item.Text33 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text34
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text34:
                                                    {
                                                        _Item.Text34 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text41
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text41:
                                                    {
                                                        _Item.Text41 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text42
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text42:
                                                    {
                                                        _Item.Text42 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text43
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text43:
                                                    {
                                                        _Item.Text43 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Text44
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Text44:
                                                    {
                                                        _Item.Text44 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url11
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11:
                                                    {
                                                        _Item.Url11 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url12
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12:
                                                    {
                                                        _Item.Url12 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url13
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13:
                                                    {
                                                        _Item.Url13 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url14
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14:
                                                    {
                                                        _Item.Url14 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url21
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21:
                                                    {
                                                        _Item.Url21 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url22
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22:
                                                    {
                                                        _Item.Url22 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url23
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23:
                                                    {
                                                        _Item.Url23 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url24
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24:
                                                    {
                                                        _Item.Url24 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url31
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31:
                                                    {
                                                        _Item.Url31 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url32
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32:
                                                    {
                                                        _Item.Url32 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url33
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33:
                                                    {
                                                        _Item.Url33 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url34
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34:
                                                    {
                                                        _Item.Url34 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url41
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url41:
                                                    {
                                                        _Item.Url41 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url42
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url42:
                                                    {
                                                        _Item.Url42 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url43
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url43:
                                                    {
                                                        _Item.Url43 = aData;
                                                        break;
                                                    }
                                                #endregion
                                                #region Url44
                                                case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url44:
                                                    {
                                                        _Item.Url44 = aData;
                                                        break;
                                                    }
                                                    #endregion
                                            }

                                            // Validates the whole item with the new value in
                                            // place, not just aColumn. Each returned entry carries
                                            // a ColumnName and an ErrorCode.
                                            var _ValidInfo = ToValid(aKey, _Item);

                                            // Stays null when validation returns nothing, which
                                            // the merge below treats the same as an empty list.
                                            List<LocalStatusModel> _ModifyStatusInfo = null;
                                            if (_ValidInfo != null && _ValidInfo.Count > 0)
                                            {
                                                // Only ColumnName and ErrorCode are copied into the
                                                // status entries stored on the row.
                                                _ModifyStatusInfo = new List<LocalStatusModel>();
                                                foreach (var item in _ValidInfo)
                                                {
                                                    var _StatItem = new LocalStatusModel();
                                                    _StatItem.ColumnName = item.ColumnName;
                                                    _StatItem.ErrorCode = item.ErrorCode;
                                                    _ModifyStatusInfo.Add(_StatItem);
                                                }
                                            }

                                            // Reads the row's existing status entries from its
                                            // JSON LocalStatus; the code below handles a null
                                            // result as having no earlier entries.
                                            var _OldStatusInfo = JsonHelper.Deserialize<List<LocalStatusModel>>(_Item.LocalStatus);
                                            // Merge example with aColumn Title1. An old status of
                                            // Title1/E1 and Url11/E2 plus new errors of Title1/E3
                                            // gives Url11/E2 then Title1/E3. With no new errors
                                            // the result is Url11/E2 alone.
                                            if (_ModifyStatusInfo != null && _ModifyStatusInfo.Count > 0)
                                            {
                                                if (_OldStatusInfo == null)
                                                {
                                                    _OldStatusInfo = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    // Only earlier entries for aColumn are removed
                                                    // before all new entries are appended. Entries for
                                                    // other columns are kept even when the new list also
                                                    // holds entries for them.
                                                    _OldStatusInfo.RemoveAll(x => x.ColumnName == aColumn);
                                                }
                                                _OldStatusInfo.AddRange(_ModifyStatusInfo);
                                            }
                                            else if (_OldStatusInfo != null)
                                            {
                                                // With no new errors, earlier entries for the
                                                // changed column are cleared, while errors recorded
                                                // for other columns stay.
                                                _OldStatusInfo.RemoveAll(x => x.ColumnName == aColumn);
                                            }

                                            // An empty or null list is stored as an empty string
                                            // rather than serialized, so a row with no errors
                                            // keeps LocalStatus blank.
                                            if (_OldStatusInfo == null || _OldStatusInfo.Count == 0)
                                            {
                                                _Item.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Item.LocalStatus = JsonHelper.SerializeObject(_OldStatusInfo);
                                            }

                                            // Only a Default tag is promoted to Update; any other
                                            // tag value is kept. The tag reaches the database only
                                            // when Tag is among the update columns.
                                            if (_Item.Tag == ETagType.Default)
                                            {
                                               _Item.Tag = ETagType.Update;
                                            }

                                            // Shares the single batch timestamp taken before the
                                            // loop.
                                            _Item.LastUpdateTime = _UpdateTime;
                                            // The row's UUID is set as the key parameter first.
                                            // Then the value of each listed column is taken from
                                            // _Item, which is why every change above is made on
                                            // the model before this point.
                                            shortGuidesDal.SetParameter(_UpdateCommand, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, _Item.UUID);
                                            shortGuidesDal.SetParameter(_UpdateCommand, _Item, _UpdateColumns.ToArray());
                                            // One statement per row, with no transaction in this
                                            // method. An exception partway through leaves the rows
                                            // written before it in place and skips the rest.
                                            shortGuidesDal.ExecuteNonQuery(_UpdateCommand);

                                            // The config value is read again for each row, while
                                            // the column list used the value read before the loop.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                shortGuidesDal.SetParameter(_TagCommand, Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, _Item.UUID);
                                                shortGuidesDal.ExecuteNonQuery(_TagCommand);
                                            }

                                            // Records the row's group under the ShortGuides data
                                            // type, once per updated row, so a group with several
                                            // rows is added several times.
                                            _TreeStatus.Add(EDataType.ShortGuides, _Item.GroupUUID);

                                            // The shared counter is incremented through a
                                            // reference and then reported with the fixed total,
                                            // for example 3 of 10 after the third row.
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Because the try wraps the whole read loop, any failure in reading,
                    // validating, serializing or writing ends the batch. It is logged and the
                    // result becomes false.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            };
            // Runs the batch on the calling thread; the method returns only after every row is
            // processed, the run is cancelled, or an exception is caught.
            action(aTaskUuid);

            // True after a completed or cancelled run or when no rows were read; false only when
            // an exception was caught.
            return _TaskResult;
        }
    }
}
