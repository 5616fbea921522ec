/*
 * Bulk and single-record editing for MSeniorAndroid rows: database rows are mapped onto the model,
 * one text field is changed per record, and the row is written back. Each public bulk method
 * splits the requested UUIDs into batches and starts one Task per batch. A task selects its rows,
 * maps each with ReaderToModel and applies the matching *EditFun helper, or a regex replace in
 * WordReplaceEdit. For changed rows it then re-runs ToValid on the edited columns, merges the
 * result into the LocalStatus JSON, and writes the row through mIDal. All tasks share one
 * connection, a failure flag, a progress counter and a TreeEditStatusFactory; after Task.WaitAll
 * the collected group counts are pushed with UpdateTreeStatus. The *EditFun overloads that take a
 * user name and time return a one-entry MLog list from EditorLog.BMain.LogDataRecord instead of a
 * bool.
 */
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 手机游戏-Android 业务逻辑层
    /// </summary>
    public partial class BSeniorAndroid
    {
        /// <summary>
        /// 设置要素的添加默认值和维护
        /// </summary>
        /// <param name="batchKey">批次主键</param>
        /// <param name="srcModel">当前要素，用于添加时默认值维护</param>
        internal static void SetAddDefault(Domain.Common.DBKey batchKey, Domain.EditorDB.MSeniorAndroid srcModel)
        {
            // Each of the five editable text fields is set to "" when null or empty. String
            // members such as Contains, Replace or Trim can then be called on them later without a
            // null test; a value that is already non-empty is left as it is.
            if (string.IsNullOrEmpty(srcModel.Url))
                srcModel.Url = "";
            if (string.IsNullOrEmpty(srcModel.Gamename))
                srcModel.Gamename = "";
            if (string.IsNullOrEmpty(srcModel.Gamediym))
                srcModel.Gamediym = "";
            if (string.IsNullOrEmpty(srcModel.Gamepublisher))
                srcModel.Gamepublisher = "";
            if (string.IsNullOrEmpty(srcModel.Publisherid))
                srcModel.Publisherid = "";
            //重新进行本地检查赋值
            var strLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(srcModel.LocalStatus);
            // LocalStatus is round-tripped through JSON so it is stored in the form JsonHelper
            // writes. A null or empty list is stored as "" rather than as a serialised empty
            // array; for example, a stored "[]" deserialises to an empty list and is saved back as
            // "". The same ""-for-empty rule is used by the bulk edits when they merge validation
            // results.
            if (strLocalStatus == null || strLocalStatus.Count == 0)
            {
                srcModel.LocalStatus = "";
            }
            else
            {
                srcModel.LocalStatus = JsonHelper.SerializeObject(strLocalStatus);
            }
        }

        #region Item Agent

        #region ReaderToModel

        /// <summary>
        /// DataReader对象转化为Model
        /// </summary>
        /// <param name="dataReader">SQLite的DataReader(元素对象)</param>
        /// <param name="model">添加或更新时指定的数据模型,新要素则传入new Domain.EditorDB.MSeniorAndroid()，修改要素传入当前数据模型</param>
        /// <param name="outColumns">转化的字段</param>
        /// <returns>转化的字段</returns>
        internal static List<string> ReaderToModel(DbDataReader dataReader, Domain.EditorDB.MSeniorAndroid model, string[] outColumns)
        {
            List<string> tmpColumns = new List<string>();
            // Copies the current row of dataReader onto model, one column at a time. Columns
            // outside the handled set are ignored. Any cast or parse failure inside the loop falls
            // into the catch below, which logs it and rethrows it wrapped.
            try
            {
                //取得所有的字段
                List<string> cols = tmpDBHelper.GetColumns(dataReader);
                // Enumerable.Intersect uses default string equality, so outColumns entries must
                // match the reader's column names case for case to be kept. A name that differs
                // only in case is dropped here, even though the branch tests below ignore case. A
                // null or empty outColumns keeps every column.
                if (outColumns != null && outColumns.Length > 0)
                    cols = cols.Intersect(outColumns).ToList();
                // tmpCols records exactly which columns were loaded into this model, in reader
                // order after any filtering. It is the same list the method returns.
                model.tmpCols = cols;
                //sqlite的引擎类型，存在二进制，布尔类型，日期类型，文本类型，数值类型
                //mysql不仅支持sqlite的类型，还支持UUID类型
                foreach (string structName in cols)
                {
                    // The first branch whose name matches, ignoring case, handles the column.
                    // Values are read by unboxing, so the stored type must match exactly: UUID,
                    // TaskUUID, GroupUUID and PlanUUID need a 64-bit integer, and CheckError,
                    // GroupID, PlanID, SELECTQCStatus and PreviewEditStatus need a 32-bit one. A
                    // mismatch throws InvalidCastException. UUID is read without a DBNull test, so
                    // a null UUID throws as well.
                    if (structName.Equals("UUID", StringComparison.OrdinalIgnoreCase) == true)
                        model.UUID = (long)dataReader["UUID"];
                    else if (structName.Equals("LocalStatus", StringComparison.OrdinalIgnoreCase) == true)
                        model.LocalStatus = dataReader.IsDBNull(dataReader.GetOrdinal("LocalStatus")) == false ? (string)dataReader["LocalStatus"] : "";
                    else if (structName.Equals("TaskUUID", StringComparison.OrdinalIgnoreCase) == true)
                        model.TaskUUID = dataReader.IsDBNull(dataReader.GetOrdinal("TaskUUID")) == false ? (long)dataReader["TaskUUID"] : 0;
                    else if (structName.Equals("TaskItemUUID", StringComparison.OrdinalIgnoreCase) == true)
                        model.TaskItemUUID = dataReader.IsDBNull(dataReader.GetOrdinal("TaskItemUUID")) == false ? (long)dataReader["TaskItemUUID"] : 0;
                    else if (structName.Equals("Tag", StringComparison.OrdinalIgnoreCase) == true)
                    {
                        // Tag accepts two storage forms. An int is cast straight to the enum. Text
                        // is passed to Enum.Parse, which resolves a member name or a numeric
                        // string. Any other stored type, such as a 64-bit integer, fails the
                        // string cast and throws.
                        if (dataReader.IsDBNull(dataReader.GetOrdinal("Tag")) == false)
                        {
                            if (dataReader["Tag"] is int)
                                model.Tag = (ETagType)((int)dataReader["Tag"]);
                            else
                                model.Tag = (ETagType)Enum.Parse(typeof(ETagType), (string)dataReader["Tag"]);
                        }
                        else
                        {
                            // A null Tag is loaded as ETagType.CJ, so a model read from a row with
                            // no tag never carries a null-derived value.
                            model.Tag = ETagType.CJ;
                        }
                    }
                    else if (structName.Equals("FailReason", StringComparison.OrdinalIgnoreCase) == true)
                        model.FailReason = dataReader.IsDBNull(dataReader.GetOrdinal("FailReason")) == false ? (string)dataReader["FailReason"] : "";
                    else if (structName.Equals("CheckEditStatus", StringComparison.OrdinalIgnoreCase) == true)
                        model.CheckEditStatus = dataReader.IsDBNull(dataReader.GetOrdinal("CheckEditStatus")) == false ? (string)dataReader["CheckEditStatus"] : "";
                    else if (structName.Equals("CheckError", StringComparison.OrdinalIgnoreCase) == true)
                        model.CheckError = dataReader.IsDBNull(dataReader.GetOrdinal("CheckError")) == false ? (int)dataReader["CheckError"] : 0;
                    else if (structName.Equals("DataSource", StringComparison.OrdinalIgnoreCase) == true)
                        model.DataSource = dataReader.IsDBNull(dataReader.GetOrdinal("DataSource")) == false ? (string)dataReader["DataSource"] : "";
                    else if (structName.Equals("AddTime", StringComparison.OrdinalIgnoreCase) == true)
                    {
                        // AddTime can arrive either as text, as the engine note above describes,
                        // or as a DateTime. Text goes through DateTime.Parse with the current
                        // culture, so a format that culture cannot read throws and aborts the
                        // whole mapping.
                        if (dataReader.IsDBNull(dataReader.GetOrdinal("AddTime")) == false)
                        {
                            if (dataReader["AddTime"] is string)
                                model.AddTime = DateTime.Parse((string)dataReader["AddTime"]);
                            else
                                //时间类型转换
                                model.AddTime = (DateTime)dataReader["AddTime"];
                        }
                        else
                        {
                            // A null AddTime is filled with the local time at the moment of
                            // reading, so two reads of the same null row give different values.
                            model.AddTime = DateTime.Now;
                        }
                    }
                    else if (structName.Equals("CreateUser", StringComparison.OrdinalIgnoreCase) == true)
                        model.CreateUser = dataReader.IsDBNull(dataReader.GetOrdinal("CreateUser")) == false ? (string)dataReader["CreateUser"] : "";
                    else if (structName.Equals("UpdateTime", StringComparison.OrdinalIgnoreCase) == true)
                    {
                        // The UpdateTime column feeds the model's LastUpdateTime, and UpdateUser
                        // feeds LastUpdateUser, so model and column names differ here. The bulk
                        // edits set LastUpdateTime and list "UpdateTime" in their update columns.
                        // Parsing follows the same rules as AddTime.
                        if (dataReader.IsDBNull(dataReader.GetOrdinal("UpdateTime")) == false)
                        {
                            if (dataReader["UpdateTime"] is string)
                                model.LastUpdateTime = DateTime.Parse((string)dataReader["UpdateTime"]);
                            else
                                //时间类型转换
                                model.LastUpdateTime = (DateTime)dataReader["UpdateTime"];
                        }
                        else
                        {
                            // As with AddTime, a null UpdateTime becomes the local time at read
                            // time.
                            model.LastUpdateTime = DateTime.Now;
                        }
                    }
                    else if (structName.Equals("UpdateUser", StringComparison.OrdinalIgnoreCase) == true)
                        model.LastUpdateUser = dataReader.IsDBNull(dataReader.GetOrdinal("UpdateUser")) == false ? (string)dataReader["UpdateUser"] : "";
                    else if (structName.Equals("ImportDate", StringComparison.OrdinalIgnoreCase) == true)
                        model.ImportDate = dataReader.IsDBNull(dataReader.GetOrdinal("ImportDate")) == false ? (string)dataReader["ImportDate"] : "";
                    else if (structName.Equals("CustomProperty", StringComparison.OrdinalIgnoreCase) == true)
                        model.CustomProperty = dataReader.IsDBNull(dataReader.GetOrdinal("CustomProperty")) == false ? (string)dataReader["CustomProperty"] : "";
                    else if (structName.Equals("GroupUUID", StringComparison.OrdinalIgnoreCase) == true)
                        model.GroupUUID = dataReader.IsDBNull(dataReader.GetOrdinal("GroupUUID")) == false ? (long)dataReader["GroupUUID"] : 0;
                    else if (structName.Equals("GroupID", StringComparison.OrdinalIgnoreCase) == true)
                        model.GroupID = dataReader.IsDBNull(dataReader.GetOrdinal("GroupID")) == false ? (int)dataReader["GroupID"] : 0;
                    else if (structName.Equals("PlanUUID", StringComparison.OrdinalIgnoreCase) == true)
                        model.PlanUUID = dataReader.IsDBNull(dataReader.GetOrdinal("PlanUUID")) == false ? (long)dataReader["PlanUUID"] : 0;
                    else if (structName.Equals("PlanID", StringComparison.OrdinalIgnoreCase) == true)
                        model.PlanID = dataReader.IsDBNull(dataReader.GetOrdinal("PlanID")) == false ? (int)dataReader["PlanID"] : 0;
                    else if (structName.Equals("FID", StringComparison.OrdinalIgnoreCase) == true)
                        model.FID = dataReader.IsDBNull(dataReader.GetOrdinal("FID")) == false ? (string)dataReader["FID"] : "";
                    else if (structName.Equals("SSpider", StringComparison.OrdinalIgnoreCase) == true)
                        model.SSpider = dataReader.IsDBNull(dataReader.GetOrdinal("SSpider")) == false ? (string)dataReader["SSpider"] : "";
                    else if (structName.Equals("SELECTQCStatus", StringComparison.OrdinalIgnoreCase) == true)
                        model.SelectQCStatus = dataReader.IsDBNull(dataReader.GetOrdinal("SELECTQCStatus")) == false ? (int)dataReader["SELECTQCStatus"] : 0;
                    else if (structName.Equals("PreviewEditStatus", StringComparison.OrdinalIgnoreCase) == true)
                        model.PreviewEditStatus = dataReader.IsDBNull(dataReader.GetOrdinal("PreviewEditStatus")) == false ? (int)dataReader["PreviewEditStatus"] : 0;
                    else if (structName.Equals("PreviewEditError", StringComparison.OrdinalIgnoreCase) == true)
                        model.PreviewEditError = dataReader.IsDBNull(dataReader.GetOrdinal("PreviewEditError")) == false ? (string)dataReader["PreviewEditError"] : "";
                    else if (structName.Equals("URL", StringComparison.OrdinalIgnoreCase) == true)
                        model.Url = dataReader.IsDBNull(dataReader.GetOrdinal("URL")) == false ? (string)dataReader["URL"] : "";
                    else if (structName.Equals("GameName", StringComparison.OrdinalIgnoreCase) == true)
                        model.Gamename = dataReader.IsDBNull(dataReader.GetOrdinal("GameName")) == false ? (string)dataReader["GameName"] : "";
                    else if (structName.Equals("GameDiversionDomain", StringComparison.OrdinalIgnoreCase) == true)
                        model.Gamediym = dataReader.IsDBNull(dataReader.GetOrdinal("GameDiversionDomain")) == false ? (string)dataReader["GameDiversionDomain"] : "";
                    else if (structName.Equals("GamePublisherName", StringComparison.OrdinalIgnoreCase) == true)
                        model.Gamepublisher = dataReader.IsDBNull(dataReader.GetOrdinal("GamePublisherName")) == false ? (string)dataReader["GamePublisherName"] : "";
                    else if (structName.Equals("PublisherID", StringComparison.OrdinalIgnoreCase) == true)
                        model.Publisherid = dataReader.IsDBNull(dataReader.GetOrdinal("PublisherID")) == false ? (string)dataReader["PublisherID"] : "";
                }
                // Returns the column names actually processed after the outColumns filter. Null
                // text columns have been read as "" and null numeric ones as 0. The text branches
                // also map URL to Url, GameDiversionDomain to Gamediym, GamePublisherName to
                // Gamepublisher and PublisherID to Publisherid.
                return cols;
            }
            catch (Exception ex)
            {
                // The error is logged under the method name and rethrown as a new Exception with
                // the original as InnerException. In the bulk edits the batch task catches it and
                // sets the shared failure flag.
                Editor.Domain.Config.EditorConfig.SysLog.Print.Error("BSeniorAndroid.ReaderToModel", ex);
                //转换错误，数据表结构与模型不一致
                throw new Exception("/bbb", ex);
            }
        }
        #endregion
        #endregion
        #region Data Result
        #region RED
        /// <summary>
        /// URL 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static bool URLEditFun(Domain.EditorDB.MSeniorAndroid ioDR, URLEditModel aData )
        {
            // Only records that already have a non-empty Url are touched; an empty Url returns
            // false and leaves the record as read. There is no containment or replace step. The
            // whole Url becomes aData.TextValue, which URLEdit has trimmed and checked for length,
            // and Tag is forced to XG on every successful edit.
            if (string.IsNullOrEmpty(ioDR.Url))
                return false;
            ioDR.Url = aData.TextValue;
            ioDR.Tag = ETagType.XG;
            return true;
        }

        /// <summary>
        /// URL 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static List<Domain.EditorLog.MLog> URLEditFun(ref Domain.EditorDB.MSeniorAndroid ioDR, URLEditModel aData, string aUserName, DateTime aTime)
        {
            // Same condition and change as the bool overload. The result is null when the record
            // is left alone and a one-entry log list otherwise, so callers test for null instead
            // of false.
            if (string.IsNullOrEmpty(ioDR.Url))
                return null;
            // The old Url has to be read before the assignment below, because it becomes the
            // before-value of the log entry.
            string srcValue=ioDR.Url;
            ioDR.Url = aData.TextValue;
            ioDR.Tag = ETagType.XG;
            // The log entry carries the record UUID, the SeniorAndroid data type cast to long, the
            // Update operation, the model property name "Url", the old and new values, an empty
            // string, and the user name and time supplied by the caller.
            var mLogData=EditorLog.BMain.LogDataRecord(ioDR.UUID, (long)EDataType.SeniorAndroid, (int)EDataOperateType.Update, "Url", srcValue, aData.TextValue,"", aUserName, aTime);
            List<Domain.EditorLog.MLog> rList = new List<Domain.EditorLog.MLog>();
            rList.Add(mLogData);
            return rList;
        }
        #endregion
        #region DGEL
        /// <summary>
        /// 游戏名称 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static bool GTitleEditFun(ref Domain.EditorDB.MSeniorAndroid ioDR, GTitleEditModel aData )
        {
            // IsEmpty works as a filter on the current name. With 0, only a non-empty Gamename
            // goes on. With 1, only an empty one goes on. Any other value skips this test.
            if (aData.IsEmpty == 0 && string.IsNullOrEmpty(ioDR.Gamename))
                return false;
            // With IsEmpty 1 the name is empty. The replace below then runs on "" and leaves it ""
            // unless ContainValue is also empty, in which case string.Replace throws
            // ArgumentException.
            if (aData.IsEmpty == 1 && !string.IsNullOrEmpty(ioDR.Gamename))
                return false;
            // ContainType must be 0 or 2; other values reject the record. With 2 the name must
            // contain ContainValue, using ordinal, case-sensitive string.Contains. With 0 the
            // replace runs without that test, and the record still returns true and gets Tag XG
            // even when nothing was replaced.
            if (aData.ContainType != 0 && aData.ContainType != 2)
                return false;
            if (aData.ContainType == 2 && ioDR.Gamename.Contains(aData.ContainValue) == false)
                return false;
            // Every occurrence is replaced, then the result is trimmed. Example: Gamename " Foo
            // Demo ", ContainType 2, ContainValue "Demo", ReplaceValue "". The Contains test
            // passes, Replace gives " Foo  ", and Trim gives "Foo".
            ioDR.Gamename = ioDR.Gamename.Replace(aData.ContainValue, aData.ReplaceValue);
            // Trim runs after Replace, so spaces left at either end by removing a word are also
            // cut, as in the example above.
            ioDR.Gamename = ioDR.Gamename.Trim();
            // XG is set whenever the checks pass, whether or not the text actually changed.
            ioDR.Tag = ETagType.XG;
            return true;
        }

        /// <summary>
        /// 游戏名称 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static List<Domain.EditorLog.MLog> GTitleEditFun(ref Domain.EditorDB.MSeniorAndroid ioDR, GTitleEditModel aData, string aUserName, DateTime aTime)
        {
            // Repeats the four rejection checks of the bool overload but returns null instead of
            // false. A rule change in one overload has to be made in the other to keep them in
            // step.
            if (aData.IsEmpty == 0 && string.IsNullOrEmpty(ioDR.Gamename))
                return null;
            if (aData.IsEmpty == 1 && !string.IsNullOrEmpty(ioDR.Gamename))
                return null;
            if (aData.ContainType != 0 && aData.ContainType != 2)
                return null;
            if (aData.ContainType == 2 && ioDR.Gamename.Contains(aData.ContainValue) == false)
                return null;
            // srcGamename is read after the checks, so rejected records produce no log entry, and
            // before the replace, so it holds the pre-edit name.
            string srcGamename = ioDR.Gamename;
            ioDR.Gamename = ioDR.Gamename.Replace(aData.ContainValue, aData.ReplaceValue);
            ioDR.Gamename = ioDR.Gamename.Trim();
            ioDR.Tag = ETagType.XG;
            // The logged new value is aData.ReplaceValue, the replacement text, not the full
            // edited name. In the example above the entry reads from " Foo Demo " to "".
            var mLogData=EditorLog.BMain.LogDataRecord(ioDR.UUID, (long)EDataType.SeniorAndroid, (int)EDataOperateType.Update, "Gamename", srcGamename, aData.ReplaceValue,"", aUserName, aTime);
            List<Domain.EditorLog.MLog> rList = new List<Domain.EditorLog.MLog>();
            rList.Add(mLogData);
            return rList;
        }
        #endregion
        #region LOC
        /// <summary>
        /// 域名 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static bool GDomainEditFun(ref Domain.EditorDB.MSeniorAndroid ioDR, GDomainEditModel aData )
        {
            // The same IsEmpty filter as the game-name helper, applied to Gamediym, the value read
            // from the GameDiversionDomain column.
            if (aData.IsEmpty == 0 && string.IsNullOrEmpty(ioDR.Gamediym))
                return false;
            if (aData.IsEmpty == 1 && !string.IsNullOrEmpty(ioDR.Gamediym))
                return false;
            // Only ContainType 0 or 2 continue. With 2, Gamediym must contain ContainValue
            // exactly, case included.
            if (aData.ContainType != 0 && aData.ContainType != 2)
                return false;
            if (aData.ContainType == 2 && ioDR.Gamediym.Contains(aData.ContainValue) == false)
                return false;
            // Example: Gamediym "test-old", ContainType 2, ContainValue "old", ReplaceValue "new".
            // Contains passes and Replace gives "test-new". Trim then removes any outer spaces,
            // and Tag becomes XG.
            ioDR.Gamediym = ioDR.Gamediym.Replace(aData.ContainValue, aData.ReplaceValue);
            ioDR.Gamediym = ioDR.Gamediym.Trim();
            ioDR.Tag = ETagType.XG;
            return true;
        }

        /// <summary>
        /// 域名 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static List<Domain.EditorLog.MLog> GDomainEditFun(ref Domain.EditorDB.MSeniorAndroid ioDR, GDomainEditModel aData, string aUserName, DateTime aTime)
        {
            // Log-returning twin of the bool overload above: the same filters, with null meaning
            // the record was not edited.
            if (aData.IsEmpty == 0 && string.IsNullOrEmpty(ioDR.Gamediym))
                return null;
            if (aData.IsEmpty == 1 && !string.IsNullOrEmpty(ioDR.Gamediym))
                return null;
            if (aData.ContainType != 0 && aData.ContainType != 2)
                return null;
            if (aData.ContainType == 2 && ioDR.Gamediym.Contains(aData.ContainValue) == false)
                return null;
            // The pre-edit domain is kept for the log before Gamediym is overwritten.
            string srcGamediym = ioDR.Gamediym;
            ioDR.Gamediym = ioDR.Gamediym.Replace(aData.ContainValue, aData.ReplaceValue);
            ioDR.Gamediym = ioDR.Gamediym.Trim();
            ioDR.Tag = ETagType.XG;
            // The property name logged is the model name "Gamediym", not the column name
            // GameDiversionDomain, and the new value is ReplaceValue rather than the edited
            // string.
            var mLogData=EditorLog.BMain.LogDataRecord(ioDR.UUID, (long)EDataType.SeniorAndroid, (int)EDataOperateType.Update, "Gamediym", srcGamediym, aData.ReplaceValue,"", aUserName, aTime);
            List<Domain.EditorLog.MLog> rList = new List<Domain.EditorLog.MLog>();
            rList.Add(mLogData);
            return rList;
        }
        #endregion
        #region EL
        /// <summary>
        /// 发行商 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static bool DeveloperEditFun(ref Domain.EditorDB.MSeniorAndroid ioDR, DeveloperEditModel aData )
        {
            // The same IsEmpty filter, applied to Gamepublisher, which is loaded from
            // GamePublisherName.
            if (aData.IsEmpty == 0 && string.IsNullOrEmpty(ioDR.Gamepublisher))
                return false;
            if (aData.IsEmpty == 1 && !string.IsNullOrEmpty(ioDR.Gamepublisher))
                return false;
            // Only ContainType 0 or 2 pass. With 2, a publisher name without ContainValue is
            // rejected; with 0, the replace runs regardless.
            if (aData.ContainType != 0 && aData.ContainType != 2)
                return false;
            if (aData.ContainType == 2 && ioDR.Gamepublisher.Contains(aData.ContainValue) == false)
                return false;
            // string.Replace changes every occurrence, not only the first. Example: "Pub Pub Ltd"
            // with ContainValue "Pub" and ReplaceValue "X" gives "X X Ltd", which is then trimmed.
            ioDR.Gamepublisher = ioDR.Gamepublisher.Replace(aData.ContainValue, aData.ReplaceValue);
            ioDR.Gamepublisher = ioDR.Gamepublisher.Trim();
            ioDR.Tag = ETagType.XG;
            return true;
        }

        /// <summary>
        /// 发行商 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static List<Domain.EditorLog.MLog> DeveloperEditFun(ref Domain.EditorDB.MSeniorAndroid ioDR, DeveloperEditModel aData, string aUserName, DateTime aTime)
        {
            // Mirrors DeveloperEditFun(ref, DeveloperEditModel), returning null for each case
            // where that overload returns false.
            if (aData.IsEmpty == 0 && string.IsNullOrEmpty(ioDR.Gamepublisher))
                return null;
            if (aData.IsEmpty == 1 && !string.IsNullOrEmpty(ioDR.Gamepublisher))
                return null;
            if (aData.ContainType != 0 && aData.ContainType != 2)
                return null;
            if (aData.ContainType == 2 && ioDR.Gamepublisher.Contains(aData.ContainValue) == false)
                return null;
            // Pre-edit publisher captured for the log entry; it must precede the Replace line.
            string srcGamepublisher = ioDR.Gamepublisher;
            ioDR.Gamepublisher = ioDR.Gamepublisher.Replace(aData.ContainValue, aData.ReplaceValue);
            ioDR.Gamepublisher = ioDR.Gamepublisher.Trim();
            ioDR.Tag = ETagType.XG;
            // The entry uses the model property name "Gamepublisher" and logs ReplaceValue as the
            // new value.
            var mLogData=EditorLog.BMain.LogDataRecord(ioDR.UUID, (long)EDataType.SeniorAndroid, (int)EDataOperateType.Update, "Gamepublisher", srcGamepublisher, aData.ReplaceValue,"", aUserName, aTime);
            List<Domain.EditorLog.MLog> rList = new List<Domain.EditorLog.MLog>();
            rList.Add(mLogData);
            return rList;
        }
        #endregion
        #region SE
        /// <summary>
        /// 发行商ID 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static bool DeveloperIDEditFun(ref Domain.EditorDB.MSeniorAndroid ioDR, DeveloperIDEditModel aData )
        {
            // The same IsEmpty filter, applied to Publisherid, which is loaded from the
            // PublisherID column and stored as text.
            if (aData.IsEmpty == 0 && string.IsNullOrEmpty(ioDR.Publisherid))
                return false;
            if (aData.IsEmpty == 1 && !string.IsNullOrEmpty(ioDR.Publisherid))
                return false;
            // ContainType values other than 0 and 2 leave the record unchanged and return false.
            if (aData.ContainType != 0 && aData.ContainType != 2)
                return false;
            if (aData.ContainType == 2 && ioDR.Publisherid.Contains(aData.ContainValue) == false)
                return false;
            // Replace runs before Trim, so spaces exposed by the replacement are trimmed too.
            // Example: " 12-34 " with ContainValue "-" and ReplaceValue "" gives " 1234 " and then
            // "1234".
            ioDR.Publisherid = ioDR.Publisherid.Replace(aData.ContainValue, aData.ReplaceValue);
            ioDR.Publisherid = ioDR.Publisherid.Trim();
            ioDR.Tag = ETagType.XG;
            return true;
        }

        /// <summary>
        /// 发行商ID 基本编辑
        /// </summary>
        /// <param name="ioDR">IDataReader编辑的当前要素,ref使用时所有调用所有更新</param>
        /// <param name="aData">编辑的参数</param>
        /// <returns>是否更新的元素的字段</returns>
        internal static List<Domain.EditorLog.MLog> DeveloperIDEditFun(ref Domain.EditorDB.MSeniorAndroid ioDR, DeveloperIDEditModel aData, string aUserName, DateTime aTime)
        {
            // Null-returning twin of the bool overload: null means filtered out, and a list means
            // edited.
            if (aData.IsEmpty == 0 && string.IsNullOrEmpty(ioDR.Publisherid))
                return null;
            if (aData.IsEmpty == 1 && !string.IsNullOrEmpty(ioDR.Publisherid))
                return null;
            if (aData.ContainType != 0 && aData.ContainType != 2)
                return null;
            if (aData.ContainType == 2 && ioDR.Publisherid.Contains(aData.ContainValue) == false)
                return null;
            // The old ID is captured before the replace so the log can show the before-value.
            string srcPublisherid = ioDR.Publisherid;
            ioDR.Publisherid = ioDR.Publisherid.Replace(aData.ContainValue, aData.ReplaceValue);
            ioDR.Publisherid = ioDR.Publisherid.Trim();
            ioDR.Tag = ETagType.XG;
            // Logged under the model name "Publisherid", with ReplaceValue as the new value.
            var mLogData=EditorLog.BMain.LogDataRecord(ioDR.UUID, (long)EDataType.SeniorAndroid, (int)EDataOperateType.Update, "Publisherid", srcPublisherid, aData.ReplaceValue,"", aUserName, aTime);
            List<Domain.EditorLog.MLog> rList = new List<Domain.EditorLog.MLog>();
            rList.Add(mLogData);
            return rList;
        }
        #endregion
        #endregion

        #region Aync

        #region URL Edit
        /// <summary>
        /// URL 基本编辑
        /// </summary>
        /// <param name="aComm">异步命令对象(进度报告，是否取消,用户自定义标识)</param>
        /// <param name="aData">编辑的参数</param>
        /// <param name="aKey">指定的数据库对象</param>
        /// <param name="aIDs">需要操作的要素批次字段</param>
        /// <returns>是否更新操作成功</returns>
        public static Domain.Common.AdvEditResult URLEdit(Domain.Common.TaskCommand aComm, Domain.Common.URLEditModel aData, Domain.Common.DBKey aKey, List<long> aIDs)
        {
            // Sets the Url of every selected row that already has one to the same trimmed
            // TextValue, then validates, merges local status and writes each changed row. The
            // result code separates success, invalid parameter, cancel and error.
            try
            {
                // TextValue is trimmed in place, so the caller's model keeps the trimmed value and
                // the log lines print it. A null TextValue throws here and ends in the outer catch
                // as Error.
                aData.TextValue = aData.TextValue.Trim();
                // _EditResult is shared by the batch tasks, which add one to its SuccessCount for
                // each row written. Its count is copied into the error and cancel results below.
                Domain.Common.AdvEditResult _EditResult = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功!" };
                //参数合法性检查
                if (aData.TextValue.Length == 0)
                {
                    // A blank value such as "   " trims to length 0 and is refused with
                    // ParameterInvalid before any database work starts.
                    Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.URLEdit EGeodatabaseOpt={0}, ResultCode={1}, ResultMsg={2}", aComm.EGeodatabaseOpt, (int)Domain.Common.EResultFag.ParameterInvalid, "属性值不能为空!");
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.ParameterInvalid, SuccessCount = 0, ResultMsg = "属性值不能为空!" };
                }

                // nowTime is read once, so every row written by this call and the tree status push
                // share the same timestamp.
                var nowTime = DateTime.Now;
                //批量值拆分,每次任务最大批量值
                var taskList = MyTools.Split<long>(aIDs);
                // editHelper is used only after all tasks have finished, to push tree counts.
                // _DBHelper supplies the connection on which every batch builds its commands.
                Domain.Common.DBHelper editHelper = new Domain.Common.DBHelper(aKey.ConnDBConfig);
                Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey.ConnDBConfig);
                _DBHelper.IsCanOutput = false;
                // _TreeStatus receives EDataType.SeniorAndroid and the GroupUUID of each written
                // row from all tasks. Its GeodatabaseFeaCount entries are read after Task.WaitAll.
                Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory();
                // _TaskResult is the shared failure flag. A batch task that throws sets it to
                // false. Every task checks it before its batch and before each row, so the
                // remaining work stops at its next check.
                bool _TaskResult = true;
                // _TaskCurrentCount counts processed rows, edited or skipped, across all tasks and
                // is incremented by reference through MyTools.CountIncrement. _TaskTotalCount is
                // the number of ids requested, so ids with no matching row never add to the count,
                // and the reported progress can stop short of the total.
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aIDs.Count;

                // A cancel requested before any task starts returns at once, with SuccessCount 0
                // and nothing written.
                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = 0, ResultMsg = "任务取消！" };

                // These are the columns the prepared update writes for each row: the edited field
                // plus status and bookkeeping columns. CheckEditStatus is not assigned in this
                // method, so it is written back with the value just read.
                List<string> _UpdateColumns = new List<string>() { "URL", "CheckEditStatus", "LocalStatus", "Tag", "UpdateTime" };

                #region 多任务执行
                // One Task is started per batch produced by MyTools.Split; the batch size is set
                // inside that helper.
                List<Task> _Tasks = new List<Task>();
                for (int i = 0; i < taskList.Count; i++)
                {
                    // taskUuid is declared inside the loop so each lambda captures its own batch.
                    // Capturing i instead would let a task read a later index, or one past the
                    // end.
                    var taskUuid = taskList[i];
                    var tt = Task.Factory.StartNew(() =>
                    {
                        // Exceptions inside the task are caught here and turned into the shared
                        // flag, so Task.WaitAll below does not throw an AggregateException for
                        // them.
                        try
                        {
                            //判断是否全局错误，其他任务停止并外层函数直接返回
                            if (!_TaskResult)
                                return;
                            //判断是否为取消，是则停止任务
                            if (aComm.IsCancel)
                                return;
                            List<SqlWhere> sWheres = new List<SqlWhere>();
                            // The select is limited to this batch through a single UUID condition
                            // joined with And.
                            SqlWhere sWhere = mIDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                            sWheres.Add(sWhere);
                            // Every batch task builds its select, update and default-tag commands
                            // on the same _DBHelper.Conn. The nested using blocks dispose the
                            // reader and the commands when the batch finishes or returns early on
                            // error or cancel.
                            using (DbCommand selectComm = mIDal.GetSelectCommand(_DBHelper.Conn, sWheres))
                            {
                                // The update command is prepared once per batch for _UpdateColumns
                                // and reused for every row; only its parameter values change
                                // through SetParameter.
                                using (DbCommand updateComm = mIDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                {
                                    // defaultTComm is built for every batch but runs only when
                                    // EditorConfig.IgnoreTagCheck is 0.
                                    using (DbCommand defaultTComm = mIDal.GetDefaultTagCommand(_DBHelper.Conn,0))
                                    {
                                        using (var dataReader = mIDal.ExecuteReader(selectComm))
                                        {
                                            // A null reader is treated as an empty batch: the task
                                            // ends without error and adds nothing to progress.
                                            if (dataReader != null)
                                            {
                                                while (dataReader.Read())
                                                {
                                                    //判断是否全局错误，其他任务停止并外层函数直接返回
                                                    if (!_TaskResult)
                                                        return;
                                                    //判断是否为取消，是则停止任务
                                                    if (aComm.IsCancel)
                                                        return;
                                                    // A fresh model is created for each row here, while
                                                    // the other edit methods reuse one instance per
                                                    // batch.
                                                    Domain.EditorDB.MSeniorAndroid item = new Domain.EditorDB.MSeniorAndroid();
                                                    // Passing null as outColumns loads every column the
                                                    // select returns.
                                                    ReaderToModel(dataReader, item,null);
                                                    // Rows that URLEditFun rejects because their Url is
                                                    // empty are counted for progress and skipped, with
                                                    // no validation and no write.
                                                    if (URLEditFun(item, aData) == false)
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                        continue;
                                                    }
                                                    //拓扑验证和更新本地状态
                                                    var validResult = ToValid(aKey , item, aData.Coloums, true);
                                                    // ToValid is run on the edited model for the columns
                                                    // in aData.Coloums. Each result item is copied into
                                                    // a new LocalStatusModel holding only its ColumnName
                                                    // and ErrorCode.
                                                    List<Domain.Common.LocalStatusModel> needValidC = null;
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        needValidC = new List<Domain.Common.LocalStatusModel>();
                                                        foreach (var cItem in validResult)
                                                        {
                                                            Domain.Common.LocalStatusModel newRuleBase = new Domain.Common.LocalStatusModel();
                                                            newRuleBase.ColumnName = cItem.ColumnName;
                                                            newRuleBase.ErrorCode = cItem.ErrorCode;
                                                            needValidC.Add(newRuleBase);
                                                        }
                                                    }
                                                    // The earlier local-check entries are read back from
                                                    // LocalStatus so they can be merged with the new
                                                    // results.
                                                    var oldLocalS = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(item.LocalStatus);
                                                    // Merge example: old entries [URL:e1, GameName:e2],
                                                    // Coloums [URL], new results [URL:e3]. The URL entry
                                                    // is removed, leaving [GameName:e2], and then
                                                    // [URL:e3] is appended, giving [GameName:e2,
                                                    // URL:e3]. Entries for columns that were not edited
                                                    // survive untouched.
                                                    if (needValidC != null && needValidC.Count > 0)
                                                    {
                                                        if (oldLocalS == null)
                                                        {
                                                            oldLocalS = new List<Domain.Common.LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            // Old entries for the re-checked columns are removed
                                                            // before the new ones are added, so an edited column
                                                            // does not keep an old error next to its new one.
                                                            oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                        }
                                                        oldLocalS.AddRange(needValidC);
                                                    }
                                                    else if (oldLocalS != null)
                                                    {
                                                        // With no new errors, the old entries for the edited
                                                        // columns are still dropped, so a column that now
                                                        // validates loses its earlier error.
                                                        oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    // An empty merged list is stored as "" rather than
                                                    // as a serialised empty array, matching
                                                    // SetAddDefault.
                                                    if (oldLocalS == null || oldLocalS.Count == 0)
                                                    {
                                                        item.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        item.LocalStatus = Domain.Common.JsonHelper.SerializeObject(oldLocalS);
                                                    }
                                                    if (item.Tag == ETagType.CK)
                                                    {
                                                        item.Tag = ETagType.XG;
                                                    }
                                                    // The row gets the timestamp captured before the
                                                    // tasks started, not the time of its own write.
                                                    item.LastUpdateTime = nowTime;
                                                    // The UUID parameter picks the row to update; it is
                                                    // set apart from the column values.
                                                    mIDal.SetParameter(updateComm, "UUID", item.UUID);
                                                    // Column values are taken from the model for the
                                                    // names in _UpdateColumns. This list must be the
                                                    // same one the command was built from, or parameters
                                                    // and placeholders would not line up.
                                                    mIDal.SetParameter(updateComm, item, _UpdateColumns.ToArray());
                                                    mIDal.ExecuteNonQuery(updateComm);
                                                    // When IgnoreTagCheck is 0, the default-tag command
                                                    // runs for the same UUID right after the main
                                                    // update, once per written row.
                                                    if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        mIDal.SetParameter(defaultTComm, "UUID", item.UUID);
                                                        mIDal.ExecuteNonQuery(defaultTComm);
                                                    }
                                                    // The row's group is recorded here; the counts are
                                                    // sent to the database only after every task has
                                                    // ended.
                                                    _TreeStatus.Add(EDataType.SeniorAndroid, item.GroupUUID);
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                    // SuccessCount grows only for rows that reached the
                                                    // update. Skipped rows advance only the progress
                                                    // counter.
                                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is logged and the shared flag cleared. Rows already
                            // updated by this or other batches stay written, since nothing is
                            // rolled back here.
                            Domain.Config.EditorConfig.SysLog.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                    _Tasks.Add(tt);
                }
                // Blocks until every batch task has ended, whether it finished, returned on
                // cancel, or caught an error.
                Task.WaitAll(_Tasks.ToArray());
                #endregion
                // Tree status is pushed even when a task failed or the job was cancelled, so
                // groups whose rows were already written still get their counts.
                foreach (var key in _TreeStatus.GeodatabaseFeaCount.Keys)
                {
                    var operCount = _TreeStatus.GeodatabaseFeaCount[key];
                    // Each key in GeodatabaseFeaCount is sent with its Count1 and Count2 and the
                    // same nowTime used for the rows.
                    editHelper.UpdateTreeStatus(key, operCount.Count1, operCount.Count2, nowTime);
                }
                // A failure in any batch takes priority over cancellation; both results carry the
                // rows written so far.
                if (!_TaskResult)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = _EditResult.SuccessCount, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = _EditResult.SuccessCount, ResultMsg = "任务取消！" };
                Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.URLEdit 任务数：{0}批次主键：{1},字段：{2}，总数{3}，成功：{4}！",taskList.Count, aKey.ToString(),EditorConvert.ConvertCols(aData.Coloums),taskList.Count.ToString(),_EditResult.SuccessCount.ToString());
            }
            catch (Exception ex)
            {
                // The outer catch covers work outside the tasks, such as a null TextValue,
                // aIDs.Count on a null list, or a failing UpdateTreeStatus. It reports Error with
                // SuccessCount 0.
                Domain.Common.AdvEditResult rValue = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = 0, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                Domain.Config.EditorConfig.SysLog.Print.Error("BSeniorAndroid.URLEdit 批次主键：{0}，字符：{1},字段：{2}!", aKey.ToString(), aData.TextValue, aData.Coloums); 
                return rValue;
            }
            // On success the parameters are logged after the try block. The returned result is a
            // new object whose SuccessCount is 0; the per-row count appears only in the log line
            // inside the try.
            Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.URLEdit EGeodatabaseOpt={0}, ResultCode={1}, Key={2}, Coloums={3}, TextValue={4},ContainType={5},ContainValue={6},ReplaceValue={7}", aComm.EGeodatabaseOpt, (int)Domain.Common.EResultFag.Sueecss, aKey.ToString(), EditorConvert.ConvertCols(aData.Coloums), aData.TextValue, aData.ContainType, aData.ContainValue, aData.ReplaceValue);
            return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };
        }
        #endregion
        #region GameName Edit
        /// <summary>
        /// 游戏名称 基本编辑
        /// </summary>
        /// <param name="aComm">异步命令对象(进度报告，是否取消,用户自定义标识)</param>
        /// <param name="aData">编辑的参数</param>
        /// <param name="aKey">指定的数据库对象</param>
        /// <param name="aIDs">需要操作的要素批次字段</param>
        /// <returns>是否更新操作成功</returns>
        public static Domain.Common.AdvEditResult GTitleEdit(Domain.Common.TaskCommand aComm, Domain.Common.GTitleEditModel aData, Domain.Common.DBKey aKey, List<long> aIDs)
        {
            // The same batch pipeline as URLEdit, with GTitleEditFun as the edit step and GameName
            // as the written field. It has no up-front empty-value check; the IsEmpty and
            // ContainType rules decide per row.
            try
            {
                // A ContainType other than 0 or 2 ends the call before any database work and is
                // reported as success with no rows, since GTitleEditFun would reject every record
                // anyway.
                if(aData.ContainType != 0 && aData.ContainType != 2)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };

                // Both values are trimmed in place before the tasks start, so every row is
                // compared against the trimmed ContainValue. A null ContainValue or ReplaceValue
                // throws here and the call ends as Error.
                aData.ContainValue = aData.ContainValue.Trim();
                aData.ReplaceValue = aData.ReplaceValue.Trim();
                Domain.Common.AdvEditResult _EditResult = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功!" };
                
                var nowTime = DateTime.Now;
                //批量值拆分,每次任务最大批量值
                var taskList = MyTools.Split<long>(aIDs);
                Domain.Common.DBHelper editHelper = new Domain.Common.DBHelper(aKey.ConnDBConfig);
                Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey.ConnDBConfig);
                _DBHelper.IsCanOutput = false;
                Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory();
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aIDs.Count;

                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = 0, ResultMsg = "任务取消！" };

                // Only GameName and the status and bookkeeping columns are written; the other text
                // fields keep their stored values.
                List<string> _UpdateColumns = new List<string>() { "GameName", "CheckEditStatus", "LocalStatus", "Tag", "UpdateTime" };

                #region 多任务执行
                List<Task> _Tasks = new List<Task>();
                for (int i = 0; i < taskList.Count; i++)
                {
                    var taskUuid = taskList[i];
                    var tt = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            //判断是否全局错误，其他任务停止并外层函数直接返回
                            if (!_TaskResult)
                                return;
                            //判断是否为取消，是则停止任务
                            if (aComm.IsCancel)
                                return;
                            List<SqlWhere> sWheres = new List<SqlWhere>();
                            SqlWhere sWhere = mIDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                            sWheres.Add(sWhere);
                            using (DbCommand selectComm = mIDal.GetSelectCommand(_DBHelper.Conn, sWheres))
                            {
                                using (DbCommand updateComm = mIDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                {
                                    using (DbCommand defaultTComm = mIDal.GetDefaultTagCommand(_DBHelper.Conn,0))
                                    {
                                        using (var dataReader = mIDal.ExecuteReader(selectComm))
                                        {
                                            if (dataReader != null)
                                            {
                                                // One model instance serves every row of the batch.
                                                // ReaderToModel, called with null outColumns,
                                                // reassigns every column the select returns before
                                                // each edit.
                                                Domain.EditorDB.MSeniorAndroid item = new Domain.EditorDB.MSeniorAndroid();
                                                while (dataReader.Read())
                                                {
                                                    //判断是否全局错误，其他任务停止并外层函数直接返回
                                                    if (!_TaskResult)
                                                        return;
                                                    //判断是否为取消，是则停止任务
                                                    if (aComm.IsCancel)
                                                        return;
                                                    // This overwrites the previous row's values in the
                                                    // reused item, including the Gamename that the last
                                                    // edit changed.
                                                    ReaderToModel(dataReader, item,null);
                                                    // ref lets the helper edit the shared item. Rows
                                                    // filtered out by IsEmpty, ContainType or the
                                                    // Contains test return false and are counted only
                                                    // for progress.
                                                    if (GTitleEditFun(ref item, aData) == false)
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                        continue;
                                                    }
                                                    //拓扑验证和更新本地状态
                                                    var validResult = ToValid(aKey , item, aData.Coloums, true);
                                                    List<Domain.Common.LocalStatusModel> needValidC = null;
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        needValidC = new List<Domain.Common.LocalStatusModel>();
                                                        foreach (var cItem in validResult)
                                                        {
                                                            Domain.Common.LocalStatusModel newRuleBase = new Domain.Common.LocalStatusModel();
                                                            newRuleBase.ColumnName = cItem.ColumnName;
                                                            newRuleBase.ErrorCode = cItem.ErrorCode;
                                                            needValidC.Add(newRuleBase);
                                                        }
                                                    }
                                                    // LocalStatus here is the value just read for this
                                                    // row, not one left over from the previous row,
                                                    // because ReaderToModel reassigned it above.
                                                    var oldLocalS = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(item.LocalStatus);
                                                    if (needValidC != null && needValidC.Count > 0)
                                                    {
                                                        if (oldLocalS == null)
                                                        {
                                                            oldLocalS = new List<Domain.Common.LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                        }
                                                        oldLocalS.AddRange(needValidC);
                                                    }
                                                    else if (oldLocalS != null)
                                                    {
                                                        oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    if (oldLocalS == null || oldLocalS.Count == 0)
                                                    {
                                                        item.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        item.LocalStatus = Domain.Common.JsonHelper.SerializeObject(oldLocalS);
                                                    }
                                                    if (item.Tag == ETagType.CK)
                                                    {
                                                        item.Tag = ETagType.XG;
                                                    }
                                                    item.LastUpdateTime = nowTime;
                                                    mIDal.SetParameter(updateComm, "UUID", item.UUID);
                                                    mIDal.SetParameter(updateComm, item, _UpdateColumns.ToArray());
                                                    mIDal.ExecuteNonQuery(updateComm);
                                                    if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        mIDal.SetParameter(defaultTComm, "UUID", item.UUID);
                                                        mIDal.ExecuteNonQuery(defaultTComm);
                                                    }
                                                    // Only rows that passed GTitleEditFun and were
                                                    // written reach this point, so groups with no edited
                                                    // rows are not counted.
                                                    _TreeStatus.Add(EDataType.SeniorAndroid, item.GroupUUID);
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Domain.Config.EditorConfig.SysLog.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                    _Tasks.Add(tt);
                }
                Task.WaitAll(_Tasks.ToArray());
                #endregion
                // Runs after WaitAll, so no task is still adding to _TreeStatus while its entries
                // are read.
                foreach (var key in _TreeStatus.GeodatabaseFeaCount.Keys)
                {
                    var operCount = _TreeStatus.GeodatabaseFeaCount[key];
                    editHelper.UpdateTreeStatus(key, operCount.Count1, operCount.Count2, nowTime);
                }
                // The failure check comes after the tree push, so rows written before an error
                // still have their groups updated.
                if (!_TaskResult)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = _EditResult.SuccessCount, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = _EditResult.SuccessCount, ResultMsg = "任务取消！" };
                Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.GTitleEdit 任务数：{0}批次主键：{1},字段：{2}，总数{3}，成功：{4}！",taskList.Count, aKey.ToString(),EditorConvert.ConvertCols(aData.Coloums),taskList.Count.ToString(),_EditResult.SuccessCount.ToString());
            }
            catch (Exception ex)
            {
                Domain.Common.AdvEditResult rValue = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = 0, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                Domain.Config.EditorConfig.SysLog.Print.Error("BSeniorAndroid.GTitleEdit 批次主键：{0}!", aKey.ToString());
                return rValue;
            }
            Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.GTitleEdit EGeodatabaseOpt={0}, ResultCode={1}, Key={2}, Coloums={3}, TextValue={4},ContainType={5},ContainValue={6},ReplaceValue={7}", aComm.EGeodatabaseOpt, (int)Domain.Common.EResultFag.Sueecss, aKey.ToString(), EditorConvert.ConvertCols(aData.Coloums), aData.TextValue, aData.ContainType, aData.ContainValue, aData.ReplaceValue);
            // The success path logs ContainType, ContainValue and ReplaceValue as trimmed above,
            // and TextValue as received, since this method does not use TextValue.
            return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };
        }
        #endregion
        #region 游戏域名 Edit
        /// <summary>
        /// 域名 基本编辑
        /// </summary>
        /// <param name="aComm">异步命令对象(进度报告，是否取消,用户自定义标识)</param>
        /// <param name="aData">编辑的参数</param>
        /// <param name="aKey">指定的数据库对象</param>
        /// <param name="aIDs">需要操作的要素批次字段</param>
        /// <returns>是否更新操作成功</returns>
        public static Domain.Common.AdvEditResult GDomainEdit(Domain.Common.TaskCommand aComm, Domain.Common.GDomainEditModel aData, Domain.Common.DBKey aKey, List<long> aIDs)
        {
            try
            {
                // The same up-front rule as GTitleEdit: an unsupported ContainType ends the call
                // as success with nothing processed.
                if(aData.ContainType != 0 && aData.ContainType != 2)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };

                // ContainValue and ReplaceValue are trimmed once, in place, before any task reads
                // them.
                aData.ContainValue = aData.ContainValue.Trim();
                aData.ReplaceValue = aData.ReplaceValue.Trim();
                Domain.Common.AdvEditResult _EditResult = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功!" };
                
                var nowTime = DateTime.Now;
                //批量值拆分,每次任务最大批量值
                var taskList = MyTools.Split<long>(aIDs);
                Domain.Common.DBHelper editHelper = new Domain.Common.DBHelper(aKey.ConnDBConfig);
                Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey.ConnDBConfig);
                _DBHelper.IsCanOutput = false;
                Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory();
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aIDs.Count;

                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = 0, ResultMsg = "任务取消！" };

                // GameDiversionDomain is the column name behind the model's Gamediym property, so
                // the written column and the edited property have different names.
                List<string> _UpdateColumns = new List<string>() { "GameDiversionDomain", "CheckEditStatus", "LocalStatus", "Tag", "UpdateTime" };

                #region 多任务执行
                List<Task> _Tasks = new List<Task>();
                for (int i = 0; i < taskList.Count; i++)
                {
                    var taskUuid = taskList[i];
                    var tt = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            //判断是否全局错误，其他任务停止并外层函数直接返回
                            if (!_TaskResult)
                                return;
                            //判断是否为取消，是则停止任务
                            if (aComm.IsCancel)
                                return;
                            List<SqlWhere> sWheres = new List<SqlWhere>();
                            SqlWhere sWhere = mIDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                            sWheres.Add(sWhere);
                            using (DbCommand selectComm = mIDal.GetSelectCommand(_DBHelper.Conn, sWheres))
                            {
                                using (DbCommand updateComm = mIDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                {
                                    using (DbCommand defaultTComm = mIDal.GetDefaultTagCommand(_DBHelper.Conn,0))
                                    {
                                        using (var dataReader = mIDal.ExecuteReader(selectComm))
                                        {
                                            if (dataReader != null)
                                            {
                                                // A single model is reused for all rows of this
                                                // batch, refilled by ReaderToModel on each pass.
                                                Domain.EditorDB.MSeniorAndroid item = new Domain.EditorDB.MSeniorAndroid();
                                                while (dataReader.Read())
                                                {
                                                    //判断是否全局错误，其他任务停止并外层函数直接返回
                                                    if (!_TaskResult)
                                                        return;
                                                    //判断是否为取消，是则停止任务
                                                    if (aComm.IsCancel)
                                                        return;
                                                    ReaderToModel(dataReader, item,null);
                                                    // GDomainEditFun applies the IsEmpty and ContainType
                                                    // rules to Gamediym; a false result means the row is
                                                    // neither validated nor written.
                                                    if (GDomainEditFun(ref item, aData) == false)
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                        continue;
                                                    }
                                                    //拓扑验证和更新本地状态
                                                    var validResult = ToValid(aKey , item, aData.Coloums, true);
                                                    List<Domain.Common.LocalStatusModel> needValidC = null;
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        needValidC = new List<Domain.Common.LocalStatusModel>();
                                                        foreach (var cItem in validResult)
                                                        {
                                                            Domain.Common.LocalStatusModel newRuleBase = new Domain.Common.LocalStatusModel();
                                                            newRuleBase.ColumnName = cItem.ColumnName;
                                                            newRuleBase.ErrorCode = cItem.ErrorCode;
                                                            needValidC.Add(newRuleBase);
                                                        }
                                                    }
                                                    // Deserialised from the current row's LocalStatus;
                                                    // with a "" value the merge below treats a null
                                                    // result as having no earlier entries.
                                                    var oldLocalS = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(item.LocalStatus);
                                                    if (needValidC != null && needValidC.Count > 0)
                                                    {
                                                        if (oldLocalS == null)
                                                        {
                                                            oldLocalS = new List<Domain.Common.LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                        }
                                                        oldLocalS.AddRange(needValidC);
                                                    }
                                                    else if (oldLocalS != null)
                                                    {
                                                        oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    if (oldLocalS == null || oldLocalS.Count == 0)
                                                    {
                                                        item.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        item.LocalStatus = Domain.Common.JsonHelper.SerializeObject(oldLocalS);
                                                    }
                                                    // Any tag other than CK keeps the XG that
                                                    // GDomainEditFun set; CK is turned into XG as well,
                                                    // so every written row here carries XG.
                                                    if (item.Tag == ETagType.CK)
                                                    {
                                                        item.Tag = ETagType.XG;
                                                    }
                                                    item.LastUpdateTime = nowTime;
                                                    mIDal.SetParameter(updateComm, "UUID", item.UUID);
                                                    mIDal.SetParameter(updateComm, item, _UpdateColumns.ToArray());
                                                    mIDal.ExecuteNonQuery(updateComm);
                                                    // The default-tag command is skipped entirely when
                                                    // IgnoreTagCheck is anything other than 0, leaving
                                                    // the Tag just written.
                                                    if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        mIDal.SetParameter(defaultTComm, "UUID", item.UUID);
                                                        mIDal.ExecuteNonQuery(defaultTComm);
                                                    }
                                                    _TreeStatus.Add(EDataType.SeniorAndroid, item.GroupUUID);
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Domain.Config.EditorConfig.SysLog.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                    _Tasks.Add(tt);
                }
                Task.WaitAll(_Tasks.ToArray());
                #endregion
                // Each group recorded during the run is pushed once with its accumulated counts,
                // not once per row.
                foreach (var key in _TreeStatus.GeodatabaseFeaCount.Keys)
                {
                    var operCount = _TreeStatus.GeodatabaseFeaCount[key];
                    editHelper.UpdateTreeStatus(key, operCount.Count1, operCount.Count2, nowTime);
                }
                if (!_TaskResult)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = _EditResult.SuccessCount, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = _EditResult.SuccessCount, ResultMsg = "任务取消！" };
                Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.GDomainEdit 任务数：{0}批次主键：{1},字段：{2}，总数{3}，成功：{4}！",taskList.Count, aKey.ToString(),EditorConvert.ConvertCols(aData.Coloums),taskList.Count.ToString(),_EditResult.SuccessCount.ToString());
            }
            catch (Exception ex)
            {
                Domain.Common.AdvEditResult rValue = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = 0, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                Domain.Config.EditorConfig.SysLog.Print.Error("BSeniorAndroid.GDomainEdit 批次主键：{0}!", aKey.ToString());
                return rValue;
            }
            Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.GDomainEdit EGeodatabaseOpt={0}, ResultCode={1}, Key={2}, Coloums={3}, TextValue={4},ContainType={5},ContainValue={6},ReplaceValue={7}", aComm.EGeodatabaseOpt, (int)Domain.Common.EResultFag.Sueecss, aKey.ToString(), EditorConvert.ConvertCols(aData.Coloums), aData.TextValue, aData.ContainType, aData.ContainValue, aData.ReplaceValue);
            return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };
        }
        #endregion
        #region 游戏发行商名称 Edit
        /// <summary>
        /// 发行商 基本编辑
        /// </summary>
        /// <param name="aComm">异步命令对象(进度报告，是否取消,用户自定义标识)</param>
        /// <param name="aData">编辑的参数</param>
        /// <param name="aKey">指定的数据库对象</param>
        /// <param name="aIDs">需要操作的要素批次字段</param>
        /// <returns>是否更新操作成功</returns>
        public static Domain.Common.AdvEditResult DeveloperEdit(Domain.Common.TaskCommand aComm, Domain.Common.DeveloperEditModel aData, Domain.Common.DBKey aKey, List<long> aIDs)
        {
            try
            {
                // Publisher-name edit. An unsupported ContainType returns success straight away,
                // and no connection work is done.
                if(aData.ContainType != 0 && aData.ContainType != 2)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };

                // Trimmed once before the tasks; a null value here throws and is reported through
                // the outer catch as Error.
                aData.ContainValue = aData.ContainValue.Trim();
                aData.ReplaceValue = aData.ReplaceValue.Trim();
                Domain.Common.AdvEditResult _EditResult = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功!" };
                
                var nowTime = DateTime.Now;
                //批量值拆分,每次任务最大批量值
                var taskList = MyTools.Split<long>(aIDs);
                Domain.Common.DBHelper editHelper = new Domain.Common.DBHelper(aKey.ConnDBConfig);
                Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey.ConnDBConfig);
                _DBHelper.IsCanOutput = false;
                Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory();
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aIDs.Count;

                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = 0, ResultMsg = "任务取消！" };

                // GamePublisherName is written from the model's Gamepublisher property, together
                // with the status columns.
                List<string> _UpdateColumns = new List<string>() { "GamePublisherName", "CheckEditStatus", "LocalStatus", "Tag", "UpdateTime" };

                #region 多任务执行
                List<Task> _Tasks = new List<Task>();
                for (int i = 0; i < taskList.Count; i++)
                {
                    var taskUuid = taskList[i];
                    var tt = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            //判断是否全局错误，其他任务停止并外层函数直接返回
                            if (!_TaskResult)
                                return;
                            //判断是否为取消，是则停止任务
                            if (aComm.IsCancel)
                                return;
                            List<SqlWhere> sWheres = new List<SqlWhere>();
                            SqlWhere sWhere = mIDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                            sWheres.Add(sWhere);
                            using (DbCommand selectComm = mIDal.GetSelectCommand(_DBHelper.Conn, sWheres))
                            {
                                using (DbCommand updateComm = mIDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                {
                                    using (DbCommand defaultTComm = mIDal.GetDefaultTagCommand(_DBHelper.Conn,0))
                                    {
                                        using (var dataReader = mIDal.ExecuteReader(selectComm))
                                        {
                                            if (dataReader != null)
                                            {
                                                // This model is shared across the rows of one batch
                                                // only; each batch task creates its own, so tasks do
                                                // not share model instances.
                                                Domain.EditorDB.MSeniorAndroid item = new Domain.EditorDB.MSeniorAndroid();
                                                while (dataReader.Read())
                                                {
                                                    //判断是否全局错误，其他任务停止并外层函数直接返回
                                                    if (!_TaskResult)
                                                        return;
                                                    //判断是否为取消，是则停止任务
                                                    if (aComm.IsCancel)
                                                        return;
                                                    ReaderToModel(dataReader, item,null);
                                                    // DeveloperEditFun replaces ContainValue in the
                                                    // publisher name and trims the result. Rejected rows
                                                    // are counted and skipped.
                                                    if (DeveloperEditFun(ref item, aData) == false)
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                        continue;
                                                    }
                                                    //拓扑验证和更新本地状态
                                                    var validResult = ToValid(aKey , item, aData.Coloums, true);
                                                    List<Domain.Common.LocalStatusModel> needValidC = null;
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        needValidC = new List<Domain.Common.LocalStatusModel>();
                                                        foreach (var cItem in validResult)
                                                        {
                                                            Domain.Common.LocalStatusModel newRuleBase = new Domain.Common.LocalStatusModel();
                                                            newRuleBase.ColumnName = cItem.ColumnName;
                                                            newRuleBase.ErrorCode = cItem.ErrorCode;
                                                            needValidC.Add(newRuleBase);
                                                        }
                                                    }
                                                    // The merge below keeps entries for columns not in
                                                    // aData.Coloums and replaces those for the edited
                                                    // columns.
                                                    var oldLocalS = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(item.LocalStatus);
                                                    if (needValidC != null && needValidC.Count > 0)
                                                    {
                                                        if (oldLocalS == null)
                                                        {
                                                            oldLocalS = new List<Domain.Common.LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                        }
                                                        oldLocalS.AddRange(needValidC);
                                                    }
                                                    else if (oldLocalS != null)
                                                    {
                                                        oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    if (oldLocalS == null || oldLocalS.Count == 0)
                                                    {
                                                        item.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        item.LocalStatus = Domain.Common.JsonHelper.SerializeObject(oldLocalS);
                                                    }
                                                    if (item.Tag == ETagType.CK)
                                                    {
                                                        item.Tag = ETagType.XG;
                                                    }
                                                    item.LastUpdateTime = nowTime;
                                                    mIDal.SetParameter(updateComm, "UUID", item.UUID);
                                                    mIDal.SetParameter(updateComm, item, _UpdateColumns.ToArray());
                                                    // Writes the edited publisher, the merged
                                                    // LocalStatus, the Tag, UpdateTime and the unchanged
                                                    // CheckEditStatus for this UUID.
                                                    mIDal.ExecuteNonQuery(updateComm);
                                                    if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        mIDal.SetParameter(defaultTComm, "UUID", item.UUID);
                                                        mIDal.ExecuteNonQuery(defaultTComm);
                                                    }
                                                    _TreeStatus.Add(EDataType.SeniorAndroid, item.GroupUUID);
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged without a method name. The flag makes the remaining batches
                            // stop at their next check, and the call then returns Error.
                            Domain.Config.EditorConfig.SysLog.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                    _Tasks.Add(tt);
                }
                Task.WaitAll(_Tasks.ToArray());
                #endregion
                foreach (var key in _TreeStatus.GeodatabaseFeaCount.Keys)
                {
                    var operCount = _TreeStatus.GeodatabaseFeaCount[key];
                    editHelper.UpdateTreeStatus(key, operCount.Count1, operCount.Count2, nowTime);
                }
                if (!_TaskResult)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = _EditResult.SuccessCount, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = _EditResult.SuccessCount, ResultMsg = "任务取消！" };
                Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.DeveloperEdit 任务数：{0}批次主键：{1},字段：{2}，总数{3}，成功：{4}！",taskList.Count, aKey.ToString(),EditorConvert.ConvertCols(aData.Coloums),taskList.Count.ToString(),_EditResult.SuccessCount.ToString());
            }
            catch (Exception ex)
            {
                Domain.Common.AdvEditResult rValue = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = 0, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                Domain.Config.EditorConfig.SysLog.Print.Error("BSeniorAndroid.DeveloperEdit 批次主键：{0}!", aKey.ToString());
                return rValue;
            }
            Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.DeveloperEdit EGeodatabaseOpt={0}, ResultCode={1}, Key={2}, Coloums={3}, TextValue={4},ContainType={5},ContainValue={6},ReplaceValue={7}", aComm.EGeodatabaseOpt, (int)Domain.Common.EResultFag.Sueecss, aKey.ToString(), EditorConvert.ConvertCols(aData.Coloums), aData.TextValue, aData.ContainType, aData.ContainValue, aData.ReplaceValue);
            return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };
        }
        #endregion
        #region 发行商ID Edit
        /// <summary>
        /// 发行商ID 基本编辑
        /// </summary>
        /// <param name="aComm">异步命令对象(进度报告，是否取消,用户自定义标识)</param>
        /// <param name="aData">编辑的参数</param>
        /// <param name="aKey">指定的数据库对象</param>
        /// <param name="aIDs">需要操作的要素批次字段</param>
        /// <returns>是否更新操作成功</returns>
        public static Domain.Common.AdvEditResult DeveloperIDEdit(Domain.Common.TaskCommand aComm, Domain.Common.DeveloperIDEditModel aData, Domain.Common.DBKey aKey, List<long> aIDs)
        {
            try
            {
                // Publisher ID edit, the same pipeline again. ContainType must be 0 or 2, or the
                // call returns success without processing anything.
                if(aData.ContainType != 0 && aData.ContainType != 2)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };

                aData.ContainValue = aData.ContainValue.Trim();
                aData.ReplaceValue = aData.ReplaceValue.Trim();
                Domain.Common.AdvEditResult _EditResult = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功!" };
                
                var nowTime = DateTime.Now;
                //批量值拆分,每次任务最大批量值
                var taskList = MyTools.Split<long>(aIDs);
                Domain.Common.DBHelper editHelper = new Domain.Common.DBHelper(aKey.ConnDBConfig);
                Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey.ConnDBConfig);
                _DBHelper.IsCanOutput = false;
                Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory();
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aIDs.Count;

                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = 0, ResultMsg = "任务取消！" };

                // PublisherID is the column loaded into and written from the model's Publisherid
                // property.
                List<string> _UpdateColumns = new List<string>() { "PublisherID", "CheckEditStatus", "LocalStatus", "Tag", "UpdateTime" };

                #region 多任务执行
                List<Task> _Tasks = new List<Task>();
                for (int i = 0; i < taskList.Count; i++)
                {
                    var taskUuid = taskList[i];
                    var tt = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            //判断是否全局错误，其他任务停止并外层函数直接返回
                            if (!_TaskResult)
                                return;
                            //判断是否为取消，是则停止任务
                            if (aComm.IsCancel)
                                return;
                            List<SqlWhere> sWheres = new List<SqlWhere>();
                            SqlWhere sWhere = mIDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                            sWheres.Add(sWhere);
                            using (DbCommand selectComm = mIDal.GetSelectCommand(_DBHelper.Conn, sWheres))
                            {
                                using (DbCommand updateComm = mIDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                {
                                    using (DbCommand defaultTComm = mIDal.GetDefaultTagCommand(_DBHelper.Conn,0))
                                    {
                                        using (var dataReader = mIDal.ExecuteReader(selectComm))
                                        {
                                            if (dataReader != null)
                                            {
                                                // A single model per batch, refilled for each row by
                                                // ReaderToModel before DeveloperIDEditFun changes
                                                // it.
                                                Domain.EditorDB.MSeniorAndroid item = new Domain.EditorDB.MSeniorAndroid();
                                                while (dataReader.Read())
                                                {
                                                    //判断是否全局错误，其他任务停止并外层函数直接返回
                                                    if (!_TaskResult)
                                                        return;
                                                    //判断是否为取消，是则停止任务
                                                    if (aComm.IsCancel)
                                                        return;
                                                    ReaderToModel(dataReader, item,null);
                                                    // A false result from DeveloperIDEditFun, because of
                                                    // the IsEmpty filter, an unsupported ContainType or
                                                    // a missing ContainValue, counts the row as
                                                    // processed without writing it.
                                                    if (DeveloperIDEditFun(ref item, aData) == false)
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                        continue;
                                                    }
                                                    //拓扑验证和更新本地状态
                                                    var validResult = ToValid(aKey , item, aData.Coloums, true);
                                                    List<Domain.Common.LocalStatusModel> needValidC = null;
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        needValidC = new List<Domain.Common.LocalStatusModel>();
                                                        foreach (var cItem in validResult)
                                                        {
                                                            Domain.Common.LocalStatusModel newRuleBase = new Domain.Common.LocalStatusModel();
                                                            newRuleBase.ColumnName = cItem.ColumnName;
                                                            newRuleBase.ErrorCode = cItem.ErrorCode;
                                                            needValidC.Add(newRuleBase);
                                                        }
                                                    }
                                                    // The previous local status of this row; null or
                                                    // empty lists end up stored as "".
                                                    var oldLocalS = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(item.LocalStatus);
                                                    if (needValidC != null && needValidC.Count > 0)
                                                    {
                                                        if (oldLocalS == null)
                                                        {
                                                            oldLocalS = new List<Domain.Common.LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                        }
                                                        oldLocalS.AddRange(needValidC);
                                                    }
                                                    else if (oldLocalS != null)
                                                    {
                                                        oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    if (oldLocalS == null || oldLocalS.Count == 0)
                                                    {
                                                        item.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        item.LocalStatus = Domain.Common.JsonHelper.SerializeObject(oldLocalS);
                                                    }
                                                    if (item.Tag == ETagType.CK)
                                                    {
                                                        item.Tag = ETagType.XG;
                                                    }
                                                    item.LastUpdateTime = nowTime;
                                                    mIDal.SetParameter(updateComm, "UUID", item.UUID);
                                                    mIDal.SetParameter(updateComm, item, _UpdateColumns.ToArray());
                                                    mIDal.ExecuteNonQuery(updateComm);
                                                    // The default-tag command follows the main update
                                                    // for the same UUID only when IgnoreTagCheck is 0.
                                                    if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        mIDal.SetParameter(defaultTComm, "UUID", item.UUID);
                                                        mIDal.ExecuteNonQuery(defaultTComm);
                                                    }
                                                    _TreeStatus.Add(EDataType.SeniorAndroid, item.GroupUUID);
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Domain.Config.EditorConfig.SysLog.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                    _Tasks.Add(tt);
                }
                Task.WaitAll(_Tasks.ToArray());
                #endregion
                // Group counts from all batches are pushed here, after every task has ended and
                // before the error and cancel checks.
                foreach (var key in _TreeStatus.GeodatabaseFeaCount.Keys)
                {
                    var operCount = _TreeStatus.GeodatabaseFeaCount[key];
                    editHelper.UpdateTreeStatus(key, operCount.Count1, operCount.Count2, nowTime);
                }
                // Any batch failure makes the whole call report Error, although rows from other
                // batches may already be written.
                if (!_TaskResult)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = _EditResult.SuccessCount, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = _EditResult.SuccessCount, ResultMsg = "任务取消！" };
                Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.DeveloperIDEdit 任务数：{0}批次主键：{1},字段：{2}，总数{3}，成功：{4}！",taskList.Count, aKey.ToString(),EditorConvert.ConvertCols(aData.Coloums),taskList.Count.ToString(),_EditResult.SuccessCount.ToString());
            }
            catch (Exception ex)
            {
                Domain.Common.AdvEditResult rValue = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = 0, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                Domain.Config.EditorConfig.SysLog.Print.Error("BSeniorAndroid.DeveloperIDEdit 批次主键：{0}!", aKey.ToString());
                return rValue;
            }
            Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.DeveloperIDEdit EGeodatabaseOpt={0}, ResultCode={1}, Key={2}, Coloums={3}, TextValue={4},ContainType={5},ContainValue={6},ReplaceValue={7}", aComm.EGeodatabaseOpt, (int)Domain.Common.EResultFag.Sueecss, aKey.ToString(), EditorConvert.ConvertCols(aData.Coloums), aData.TextValue, aData.ContainType, aData.ContainValue, aData.ReplaceValue);
            return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };
        }
        #endregion

        /// <summary>
        /// 关键字符串替换
        /// </summary>
        /// <param name="aComm">异步命令对象(进度报告，是否取消,用户自定义标识)</param>
        /// <param name="aData">编辑的参数</param>
        /// <param name="aKey">指定的数据库对象</param>
        /// <param name="aIDs">需要操作的要素字段，如new List{或 aIDs = SQLDALFactory.ConvertReader.FeaIDGet(eKey.ConnParam, eKey.QueryStr, "batchUUID", ConnParamTranslateToolDAL);}</param>
        /// <returns>是否更新操作成功</returns>
        public static Domain.Common.AdvEditResult WordReplaceEdit(Domain.Common.TaskCommand aComm, Domain.Common.WordReplaceEditModel aData, Domain.Common.DBKey aKey, List<long> aIDs)
        {
            // Regex find-and-replace over whichever of the five text columns aData.Coloums names,
            // using the same batch, validation and write-back steps as the single-field edits.
            // Unlike those, it does not trim the values or set Tag to XG during the edit.
            try
            {
                Domain.Common.AdvEditResult _EditResult = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功!" };

                // One timestamp for every row written by this call and for the tree status push.
                var nowTime = DateTime.Now;
                //批量值拆分,每次任务最大批量值
                var taskList = MyTools.Split<long>(aIDs);
                Domain.Common.DBHelper editHelper = new Domain.Common.DBHelper(aKey.ConnDBConfig);
                Factory.DBHelper _DBHelper = new Factory.DBHelper(aKey.ConnDBConfig);
                _DBHelper.IsCanOutput = false;
                Factory.TreeEditStatusFactory _TreeStatus = new Factory.TreeEditStatusFactory();
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                int _TaskTotalCount = aIDs.Count;

                // Cancellation is checked before the pattern is compiled, so a cancelled call
                // never reaches the Regex constructor.
                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = 0, ResultMsg = "任务取消！" };

                // TextValue is used as a regular expression without escaping, so characters such
                // as "." or "(" keep their regex meaning, and an invalid pattern throws
                // ArgumentException here and ends as Error. Multiline lets ^ and $ match at each
                // line break, and IgnoreCase makes matching case-insensitive. The one Regex
                // instance is used by all batch tasks.
                Regex regex = new Regex(aData.TextValue, RegexOptions.Multiline | RegexOptions.IgnoreCase);

                // All five text columns are written for every changed row, including those not
                // named in Coloums; those go back with the values just read.
                List<string> _UpdateColumns = new List<string>() { "URL", "GameName", "GameDiversionDomain", "GamePublisherName", "PublisherID", "CheckEditStatus", "LocalStatus", "Tag", "UpdateTime" };

                #region 多任务执行
                List<Task> _Tasks = new List<Task>();
                for (int i = 0; i < taskList.Count; i++)
                {
                    var taskUuid = taskList[i];
                    var tt = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            //判断是否全局错误，其他任务停止并外层函数直接返回
                            if (!_TaskResult)
                                return;
                            //判断是否为取消，是则停止任务
                            if (aComm.IsCancel)
                                return;
                            List<SqlWhere> sWheres = new List<SqlWhere>();
                            SqlWhere sWhere = mIDal.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid);
                            sWheres.Add(sWhere);
                            using (DbCommand selectComm = mIDal.GetSelectCommand(_DBHelper.Conn, sWheres))
                            {
                                using (DbCommand updateComm = mIDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                                {
                                    using (DbCommand defaultTComm = mIDal.GetDefaultTagCommand(_DBHelper.Conn,0))
                                    {
                                        using (var dataReader = mIDal.ExecuteReader(selectComm))
                                        {
                                            if (dataReader != null)
                                            {
                                                // One model per batch, reused across its rows; the
                                                // regex results from one row do not carry over,
                                                // because ReaderToModel refills the fields first.
                                                Domain.EditorDB.MSeniorAndroid item = new Domain.EditorDB.MSeniorAndroid();
                                                while (dataReader.Read())
                                                {
                                                    //判断是否全局错误，其他任务停止并外层函数直接返回
                                                    if (!_TaskResult)
                                                        return;
                                                    //判断是否为取消，是则停止任务
                                                    if (aComm.IsCancel)
                                                        return;
                                                    // Null text columns come back as "", so IsMatch and
                                                    // Replace below are not handed null for those
                                                    // columns.
                                                    ReaderToModel(dataReader, item,null);
                                                    // saveHitCount counts columns whose value matched
                                                    // the pattern before replacement. Zero means the row
                                                    // is skipped without validation or write.
                                                    int saveHitCount = 0;
                                                    // Only the five listed names are recognised,
                                                    // ignoring case. Other entries in Coloums do nothing
                                                    // here, but are still passed to ToValid and still
                                                    // used to drop LocalStatus entries.
                                                    foreach (var col in aData.Coloums)
                                                    {
                                                        if (col.Equals("URL", StringComparison.OrdinalIgnoreCase) == true)
                                                        {
                                                            // IsMatch is tested before Replace, so a row counts
                                                            // as hit even if the replacement yields the same
                                                            // text, while Replace leaves a non-matching value
                                                            // unchanged. Example: pattern "demo", ReplaceValue
                                                            // "" and Gamename "Demo Game" match through
                                                            // IgnoreCase and give " Game"; nothing is trimmed.
                                                            if(regex.IsMatch(item.Url))
                                                                saveHitCount++;
                                                            // ReplaceValue is a regex replacement string, so
                                                            // "$1" or "$0" in it insert captured text rather
                                                            // than the literal characters.
                                                            item.Url = regex.Replace(item.Url, aData.ReplaceValue);
                                                        }
                                                        else if (col.Equals("GameName", StringComparison.OrdinalIgnoreCase) == true)
                                                        {
                                                            // The same hit-then-replace steps for Gamename;
                                                            // every match in the value is replaced, not only the
                                                            // first.
                                                            if(regex.IsMatch(item.Gamename))
                                                                saveHitCount++;
                                                            item.Gamename = regex.Replace(item.Gamename, aData.ReplaceValue);
                                                        }
                                                        else if (col.Equals("GameDiversionDomain", StringComparison.OrdinalIgnoreCase) == true)
                                                        {
                                                            if(regex.IsMatch(item.Gamediym))
                                                                saveHitCount++;
                                                            item.Gamediym = regex.Replace(item.Gamediym, aData.ReplaceValue);
                                                        }
                                                        else if (col.Equals("GamePublisherName", StringComparison.OrdinalIgnoreCase) == true)
                                                        {
                                                            // Publisher name, handled the same way; a value that
                                                            // only matched in case-insensitive form is still
                                                            // counted and replaced.
                                                            if(regex.IsMatch(item.Gamepublisher))
                                                                saveHitCount++;
                                                            item.Gamepublisher = regex.Replace(item.Gamepublisher, aData.ReplaceValue);
                                                        }
                                                        else if (col.Equals("PublisherID", StringComparison.OrdinalIgnoreCase) == true)
                                                        {
                                                            if(regex.IsMatch(item.Publisherid))
                                                                saveHitCount++;
                                                            item.Publisherid = regex.Replace(item.Publisherid, aData.ReplaceValue);
                                                        }
                                                    }
                                                    // A row where none of the selected columns matched
                                                    // leaves the database untouched and only advances
                                                    // progress.
                                                    if (saveHitCount == 0)
                                                    {
                                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                                        //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                        continue;
                                                    }

                                                    //拓扑验证和更新本地状态
                                                    var validResult = ToValid(aKey , item, aData.Coloums, true);
                                                    List<Domain.Common.LocalStatusModel> needValidC = null;
                                                    if (validResult != null && validResult.Count > 0)
                                                    {
                                                        needValidC = new List<Domain.Common.LocalStatusModel>();
                                                        foreach (var cItem in validResult)
                                                        {
                                                            Domain.Common.LocalStatusModel newRuleBase = new Domain.Common.LocalStatusModel();
                                                            newRuleBase.ColumnName = cItem.ColumnName;
                                                            newRuleBase.ErrorCode = cItem.ErrorCode;
                                                            needValidC.Add(newRuleBase);
                                                        }
                                                    }
                                                    // The current row's earlier local status is read
                                                    // back and merged: entries for the columns in
                                                    // Coloums are replaced by the new ToValid results.
                                                    var oldLocalS = Domain.Common.JsonHelper.Deserialize<List<Domain.Common.LocalStatusModel>>(item.LocalStatus);
                                                    if (needValidC != null && needValidC.Count > 0)
                                                    {
                                                        if (oldLocalS == null)
                                                        {
                                                            oldLocalS = new List<Domain.Common.LocalStatusModel>();
                                                        }
                                                        else
                                                        {
                                                            oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                        }
                                                        oldLocalS.AddRange(needValidC);
                                                    }
                                                    else if (oldLocalS != null)
                                                    {
                                                        oldLocalS.RemoveAll((e) => aData.Coloums.Contains(e.ColumnName));
                                                    }
                                                    if (oldLocalS == null || oldLocalS.Count == 0)
                                                    {
                                                        item.LocalStatus = "";
                                                    }
                                                    else
                                                    {
                                                        item.LocalStatus = Domain.Common.JsonHelper.SerializeObject(oldLocalS);
                                                    }
                                                    // The replace step does not set Tag, so here a CK
                                                    // tag is the only one turned into XG; rows with any
                                                    // other tag are written with the tag they had.
                                                    if (item.Tag == ETagType.CK)
                                                    {
                                                        item.Tag = ETagType.XG;
                                                    }
                                                    item.LastUpdateTime = nowTime;
                                                    mIDal.SetParameter(updateComm, "UUID", item.UUID);
                                                    mIDal.SetParameter(updateComm, item, _UpdateColumns.ToArray());
                                                    mIDal.ExecuteNonQuery(updateComm);
                                                    if (Domain.Config.EditorConfig.IgnoreTagCheck == 0)
                                                    {
                                                        mIDal.SetParameter(defaultTComm, "UUID", item.UUID);
                                                        mIDal.ExecuteNonQuery(defaultTComm);
                                                    }
                                                    _TreeStatus.Add(EDataType.SeniorAndroid, item.GroupUUID);
                                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                                    //调用回调函数，显示计数进度,第三个参数为用户自定义参数，用于诸如显示操作了那个数据，不使用则设置null
                                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                                    // SuccessCount grows only for rows with at least one
                                                    // hit that were written.
                                                    MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Domain.Config.EditorConfig.SysLog.Print.Error(ex);
                            _TaskResult = false;
                        }
                    });
                    _Tasks.Add(tt);
                }
                // Waits for every batch task, including those that returned early on the failure
                // flag or on cancel.
                Task.WaitAll(_Tasks.ToArray());
                #endregion
                foreach (var key in _TreeStatus.GeodatabaseFeaCount.Keys)
                {
                    var operCount = _TreeStatus.GeodatabaseFeaCount[key];
                    editHelper.UpdateTreeStatus(key, operCount.Count1, operCount.Count2, nowTime);
                }
                // Error is reported ahead of Cancel, with the count of rows written before the
                // stop.
                if (!_TaskResult)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = _EditResult.SuccessCount, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                if (aComm.IsCancel)
                    return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Cancel, SuccessCount = _EditResult.SuccessCount, ResultMsg = "任务取消！" };
                Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.WordReplaceEdit 任务数：{0}批次主键：{1},字段：{2}，总数{3}，成功：{4}！",taskList.Count, aKey.ToString(),EditorConvert.ConvertCols(aData.Coloums),taskList.Count.ToString(),_EditResult.SuccessCount.ToString());
            }
            catch (Exception ex)
            {
                // Work outside the tasks that fails, such as an invalid regex pattern or a null
                // aIDs, ends here as Error with SuccessCount 0.
                Domain.Common.AdvEditResult rValue = new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Error, SuccessCount = 0, ResultMsg = "执行错误，请确认数据表结构是否正确！" };
                Domain.Config.EditorConfig.SysLog.Print.Error("BSeniorAndroid.WordReplaceEdit 批次主键：{0}!", aKey.ToString());
                return rValue;
            }
            // The success log lists TextValue and ReplaceValue; there are no ContainType or
            // ContainValue fields for this kind of edit.
            Domain.Config.EditorConfig.SysLog.Print.Info("BSeniorAndroid.WordReplaceEdit EGeodatabaseOpt={0}, ResultCode={1}, Key={2}, Coloums={3}, TextValue={4}, ReplaceValue={5}", aComm.EGeodatabaseOpt, (int)Domain.Common.EResultFag.Sueecss, aKey.ToString(), EditorConvert.ConvertCols(aData.Coloums), aData.TextValue, aData.ReplaceValue);
            return new Domain.Common.AdvEditResult() { ResultCode = (long)Domain.Common.EResultFag.Sueecss, SuccessCount = 0, ResultMsg = "操作成功！" };
        }

        #endregion
    }
}
