/*
 * Static business-layer wrapper over an account report table that passes each call to the
 * data-access object held in Dal. Each method has Dal build a command on the caller's connection,
 * then binds parameters, executes it, and maps result rows into MAccountRpt models through
 * ReaderToModel. Write methods build one command and reuse it for a whole list, rebinding its
 * parameters for each item and summing the affected-row counts. Each public method catches any
 * exception and logs it instead of throwing: writes then return -1, reads return null, GetCount
 * returns 0 and void methods just return.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    using App.Logging;

    public class BAccountRpt
    {
        /// <summary>
        /// 《Account数据表》数据层对象.
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        private static Editor.DalInterface.EditorDB.IAccountRpt Dal = null;

        /// <summary>
        /// 类型构造器.
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BAccountRpt()
{
// Dal is assigned once here, before any static member is used, so every call shares this one
// data-access object; if the factory throws, the type initializer fails and every later use of the
// class throws TypeInitializationException.
Dal = Editor.BLL.Factory.DalFactory.EditorDB.AccountRpt;
}

        /// <summary>
        /// 插入
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Insert(DbConnection aConn, List<Editor.Domain.EditorDB.MAccountRpt> aList)
{
try
{
// Running total of affected rows; for example three items that each insert one row return 3, and
// an empty list returns 0 without executing anything.
int _Val = 0;
// The command is built once and reused, and SetParameter overwrites its values for each item, so
// items are sent one statement at a time in list order.
var _Comm = Dal.GetInsertCommand(aConn);
foreach (var _Item in aList)
{
Dal.SetParameter(_Comm, _Item);
_Val += Dal.ExecuteNonQuery(_Comm);
}
return _Val;
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
// Rows executed before the failure are not undone here, and the caller cannot tell from -1 how
// many succeeded.
return -1;
}
}

        /// <summary>
        /// 规范化插入
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Replace(DbConnection aConn, List<Editor.Domain.EditorDB.MAccountRpt> aList)
{
try
{
int _Val = 0;
// Same reuse-and-sum pattern as Insert, using the replace command instead.
var _Comm = Dal.GetReplaceCommand(aConn);
foreach (var _Item in aList)
{
Dal.SetParameter(_Comm, _Item);
_Val += Dal.ExecuteNonQuery(_Comm);
}
return _Val;
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
return -1;
}
}

        /// <summary>
        /// 删除
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Delete(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
{
try
{
// The conditions in aWheres are baked into the command and decide which rows go; the result is the
// provider's affected-row count.
var _Comm = Dal.GetDeleteCommand(aConn, aWheres);
return Dal.ExecuteNonQuery(_Comm);
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
return -1;
}
}

        /// <summary>
        /// 修改
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aValueList"></param>
        /// <param name="aValueColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(
DbConnection aConn,
List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
List<Editor.Domain.EditorDB.MAccountRpt> aValueList,
params string[] aValueColumns)
{
try
{
int _Val = 0;
// aWheres and aValueColumns are fixed when the command is built, so every item runs against the
// same conditions and only the bound values of those columns change between executions.
var _Comm = Dal.GetUpdateCommand(aConn, aWheres, aValueColumns);
foreach (var _Item in aValueList)
{
// Only the columns named in aValueColumns are bound from each model, matching the SET list of the
// command.
Dal.SetParameter(_Comm, _Item, aValueColumns);
_Val += Dal.ExecuteNonQuery(_Comm);
}
return _Val;
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
return -1;
}
}

        /// <summary>
        /// 修改
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Update(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, object aValue, string aValueColumn)
{
try
{
// Single-column form: one value is bound to the named column and the update runs once.
var _Comm = Dal.GetUpdateCommand(aConn, aWheres, aValueColumn);
Dal.SetParameter(_Comm, aValueColumn, aValue);
return Dal.ExecuteNonQuery(_Comm);
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
return -1;
}
}

        /// <summary>
        /// PK唯一索引得到一个模型
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Editor.Domain.EditorDB.MAccountRpt GetByIndex(
DbConnection aConn,
Int64 aID,
DateTime aReportDate,
Editor.Domain.CommEnum.EDeviceType aDeviceType,
params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
{
try
{
var _Wheres = new List<Editor.Domain.SQL.Model.SqlWhere>();
// The three equality conditions on ReportDate, DeviceType and ID are joined with And, so a row
// must match all three to be returned.
var _Where = Dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Cnst.cAccount.ReportDate, aReportDate);
_Wheres.Add(_Where);
_Where = Dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Cnst.cAccount.DeviceType, aDeviceType);
_Wheres.Add(_Where);
_Where = Dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, Cnst.cAccount.ID, aID);
_Wheres.Add(_Where);
var _Vals = new List<Editor.Domain.EditorDB.MAccountRpt>();
// No sort or grouping is passed; when aColumns is empty, ReaderToModel maps every column.
var _Comm = Dal.GetSelectCommand(
aConn,
_Wheres,
null,
null,
aColumns);
using (var _DataReader = Dal.ExecuteReader(_Comm))
{
// A null reader is skipped, leaving _Vals empty so the method returns null just as when no row
// matches.
if (_DataReader != null)
{
while (_DataReader.Read())
{
var _Val = new Editor.Domain.EditorDB.MAccountRpt();
ReaderToModel(_DataReader, _Val, aColumns);
_Vals.Add(_Val);
// Only the first row is mapped; any further matching rows are ignored.
break;
}
}
}
if (_Vals.Count == 0)
{
return null;
}
return _Vals[0];
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
// Null here also means an error, so callers cannot tell a failure from a missing row.
return null;
}
}

        /// <summary>
        /// 得到总数
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aWheres"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount(DbConnection aConn, List<Editor.Domain.SQL.Model.SqlWhere> aWheres)
{
try
{
// Only the ID column is requested; the scalar result is converted with MyConvert.ToInt.
var _Comm = Dal.GetSelectCommand(aConn, aWheres, null, null, new Editor.Domain.SQL.Model.SqlColumn
{
    ColumnName = Cnst.cAccount.ID
});
return MyConvert.ToInt(Dal.ExecuteScalar(_Comm));
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
// Returning 0 on error makes a failure look the same as an empty result.
return 0;
}
}

        /// <summary>
        /// 得到一个列表
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Editor.Domain.EditorDB.MAccountRpt> GetList(
DbConnection aConn,
List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
List<Editor.Domain.SQL.Model.SqlSort> aSorts,
List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
{
try
{
// With no rows or a null reader the caller gets an empty list; null is returned only from the
// catch block.
var _Vals = new List<Editor.Domain.EditorDB.MAccountRpt>();
var _Comm = Dal.GetSelectCommand(
aConn,
aWheres,
aSorts,
aGroups,
aColumns);
using (var _DataReader = Dal.ExecuteReader(_Comm))
{
if (_DataReader != null)
{
while (_DataReader.Read())
{
var _Val = new Editor.Domain.EditorDB.MAccountRpt();
// Each row goes into a fresh model, and aColumns limits which fields ReaderToModel fills.
ReaderToModel(_DataReader, _Val, aColumns);
_Vals.Add(_Val);
}
}
}
return _Vals;
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
return null;
}
}

        /// <summary>
        /// 得到一个标量
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetScalar(
DbConnection aConn,
List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
List<Editor.Domain.SQL.Model.SqlSort> aSorts,
List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
{
try
{
var _Comm = Dal.GetSelectCommand(
aConn,
aWheres,
aSorts,
aGroups,
aColumns);
// The raw scalar is returned unconverted, so the caller must cast it; null comes back on error.
return Dal.ExecuteScalar(_Comm);
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
return null;
}
}

        /// <summary>
        /// 数据读取器
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(
DbConnection aConn,
List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
List<Editor.Domain.SQL.Model.SqlSort> aSorts,
List<Editor.Domain.SQL.Model.SqlGroup> aGroups,
Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback,
params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
{
try
{
var _Comm = Dal.GetSelectCommand(
aConn,
aWheres,
aSorts,
aGroups,
aColumns);
// The reader is disposed as soon as the callback returns, so the callback must consume the rows
// during the call and must not keep the reader.
using (var _DataReader = Dal.ExecuteReader(_Comm))
{
if (_DataReader != null)
{
// A null aCallback throws NullReferenceException here, which is caught and only logged.
aCallback.Invoke(_DataReader);
}
}
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
}
}

        /// <summary>
        /// 数据读取器
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="_Comm"></param>
        /// <param name="aCallback"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
{
try
{
// Overload for a command the caller has already built; disposal and error handling match the
// overload above.
using (var _DataReader = Dal.ExecuteReader(_Comm))
{
if (_DataReader != null)
{
aCallback.Invoke(_DataReader);
}
}
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
}
}

        /// <summary>
        /// 模型转换
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aReader"></param>
        /// <param name="aTargetModel"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReaderToModel(
DbDataReader aReader,
Editor.Domain.EditorDB.MAccountRpt aTargetModel,
params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
{
try
{
// A null target is skipped silently, so nothing is read from the reader.
if (aTargetModel == null) { return; }
// Without a column list, all nine fields are read by name, so the query must have returned every
// one of them or the indexer throws.
if (aColumns == null || aColumns.Length == 0)
{
aTargetModel.SqlSetID(aReader[Cnst.cAccount.ID]);
aTargetModel.SqlSetClick(aReader[Cnst.cAccount.Click]);
aTargetModel.SqlSetCost(aReader[Cnst.cAccount.Cost]);
aTargetModel.SqlSetImpression(aReader[Cnst.cAccount.Impression]);
aTargetModel.SqlSetCpc(aReader[Cnst.cAccount.Cpc]);
aTargetModel.SqlSetCtr(aReader[Cnst.cAccount.Ctr]);
aTargetModel.SqlSetReportDate(aReader[Cnst.cAccount.ReportDate]);
aTargetModel.SqlSetDeviceType(aReader[Cnst.cAccount.DeviceType]);
aTargetModel.SqlSetLastUpdateTime(aReader[Cnst.cAccount.LastUpdateTime]);
}
else
{
// An exception on any column stops the loop with the earlier fields already set; since the error
// is only logged, the caller keeps a partly filled model.
foreach (var _Column in aColumns)
{
object _Value = null;
// The value is read before the switch, so a requested column the reader lacks throws even though
// an unmatched name would otherwise be ignored.
_Value = aReader[_Column.ColumnName];
switch (_Column.ColumnName)
{
case Cnst.cAccount.ID:
aTargetModel.SqlSetID(_Value);
break;
case Cnst.cAccount.Click:
aTargetModel.SqlSetClick(_Value);
break;
case Cnst.cAccount.Cost:
aTargetModel.SqlSetCost(_Value);
break;
case Cnst.cAccount.Impression:
aTargetModel.SqlSetImpression(_Value);
break;
case Cnst.cAccount.Cpc:
aTargetModel.SqlSetCpc(_Value);
break;
case Cnst.cAccount.Ctr:
aTargetModel.SqlSetCtr(_Value);
break;
case Cnst.cAccount.ReportDate:
aTargetModel.SqlSetReportDate(_Value);
break;
case Cnst.cAccount.DeviceType:
aTargetModel.SqlSetDeviceType(_Value);
break;
case Cnst.cAccount.LastUpdateTime:
aTargetModel.SqlSetLastUpdateTime(_Value);
break;
}
}
}
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
}
}

        /// <summary>
        /// 得到一个插入模型
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(
Editor.Domain.Common.DBKey aKey,
Editor.Domain.EditorDB.MAccountRpt aSource)
{
try
{
if (aSource == null) { return; }
// Every field is reset to a starting value, and any values already in the model are overwritten.
aSource.ID = 0;
aSource.Click = 0;
aSource.Cost = 0;
aSource.Impression = 0;
aSource.Cpc = 0;
aSource.Ctr = 0;
// DateTime.Now is read separately for ReportDate and LastUpdateTime, so the two can differ by a
// tick.
aSource.ReportDate = DateTime.Now;
aSource.DeviceType = Editor.Domain.CommEnum.EDeviceType.PC;
aSource.LastUpdateTime = DateTime.Now;
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
}
}

        /// <summary>
        /// 编辑
        /// (基础方法)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(
Editor.Domain.EditorDB.MAccountRpt aSource, Editor.Domain.EditorDB.MAccountRpt aValue, params string[] aValueColumns)
{
try
{
// If either model is null, nothing is copied and no error is logged.
if (aSource == null || aValue == null) { return; }
// Only the listed columns are copied from aValue into aSource; for example passing
// Cnst.cAccount.Cost and Cnst.cAccount.Ctr changes just those two fields, and an empty params
// array copies nothing.
foreach (var _ColumName in aValueColumns)
{
// Names outside the nine cases fall through the switch and are ignored, and a repeated name just
// copies the same value again.
switch (_ColumName)
{
case Cnst.cAccount.ID:
aSource.ID = aValue.ID;
break;
case Cnst.cAccount.Click:
aSource.Click = aValue.Click;
break;
case Cnst.cAccount.Cost:
aSource.Cost = aValue.Cost;
break;
case Cnst.cAccount.Impression:
aSource.Impression = aValue.Impression;
break;
case Cnst.cAccount.Cpc:
aSource.Cpc = aValue.Cpc;
break;
case Cnst.cAccount.Ctr:
aSource.Ctr = aValue.Ctr;
break;
case Cnst.cAccount.ReportDate:
aSource.ReportDate = aValue.ReportDate;
break;
case Cnst.cAccount.DeviceType:
aSource.DeviceType = aValue.DeviceType;
break;
case Cnst.cAccount.LastUpdateTime:
aSource.LastUpdateTime = aValue.LastUpdateTime;
break;
}
}
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
}
}

        /// <summary>
        /// 更新备份
        /// (模型定制)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(Editor.Domain.EditorDB.MAccountRpt aSource)
{
try
{
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
}
}

        /// <summary>
        /// 还原备份
        /// (模型定制)
        /// (创建时间:2018-05-02 15:28)
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(Editor.Domain.EditorDB.MAccountRpt aSource)
{
try
{
}
catch (Exception e)
{
LogContext.GetLogger().Print.Error(e);
}
}
    }
}
