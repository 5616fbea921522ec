/*
 * A static business-layer wrapper over the ListsRpt data-access object kept in mListsRpt: each
 * public method asks it for a DbCommand, runs that command and turns the results into counts or
 * MListsRpt models. The write methods (Insert, Replace and the list-based Update) build one
 * command and reuse it for every model, rebinding parameters per row and summing the affected
 * counts. The read methods pass each row through ReaderToModel, which fills either all nine
 * columns or only the requested ones. The static constructor fills mListsRpt from DalFactory
 * before any member can run. Every public method catches and logs its own exceptions, and the
 * value-returning ones return -1, 0 or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.SQL;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.SQL.Enum;
using Editor.DalInterface.EditorDB;
using Pro.Common;
using System.Data.SQLite;
using App.Logging;
using CommEnum = Editor.Domain.CommEnum;


  using Editor.BLL.Factory;
namespace Editor.BLL.EditorDB
{
  /// <summary>
  /// Holds no instance state; every member is static and shares the one DAL object below.
  /// </summary>
  public class BListsRpt
	{
    /// <summary>
    /// Shared DAL object behind every query; it is assigned once in the static constructor, which
    /// the runtime runs before any other static member of this class is used.
    /// </summary>
    static Editor.DalInterface.EditorDB.IListsRpt mListsRpt;
    /// <summary>
    /// 将指定模型插入到数据库中
    /// </summary>
    /// <returns>返回插入的条数</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int Insert(DbConnection aConn, List<MListsRpt> aList)
    {
      try
      {
        int vResult = 0;

        // The insert command is built once before the loop; only its parameter values change for
        // each model.
        DbCommand vComm = mListsRpt.GetInsertCommand(aConn);

        foreach (MListsRpt vModel in aList)
        {
          // Rebinds the same command's parameters with this model's values, so rows are written
          // one at a time in list order.
          mListsRpt.SetParameter(vComm, vModel);
          int vDbResult = mListsRpt.ExecuteNonQuery(vComm);
          // Adds each ExecuteNonQuery result, e.g. three models that each affect one row give 3;
          // an empty list gives 0 without touching the database.
          vResult += vDbResult;
        }
        return vResult;
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        // -1 marks failure; no transaction is opened here, and the count of rows written before
        // the exception is dropped, so the caller cannot tell how many succeeded.
        return -1;
      }
    }

    /// <summary>
    /// 将指定模型插入到数据库中
    /// </summary>
    /// <returns>返回插入的条数</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int Replace(DbConnection aConn, List<MListsRpt> aList)
    {
      try
      {
        int vResult = 0;

        // Same per-model loop as Insert, but on the command returned by GetReplaceCommand.
        DbCommand vComm = mListsRpt.GetReplaceCommand(aConn);

        foreach (MListsRpt vModel in aList)
        {
          mListsRpt.SetParameter(vComm, vModel);
          int vDbResult = mListsRpt.ExecuteNonQuery(vComm);
          vResult += vDbResult;
        }
        return vResult;
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        return -1;
      }
    }

    /// <summary>
    /// 删除指定条件的数据
    /// </summary>
    /// <returns>返回受影响条数</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int Delete(DbConnection aConn, List<SqlWhere> aWheres)
    {
      try
      {
        // One statement built from aWheres covers every matching row, so the result is the
        // database's affected-row count.
        DbCommand vComm = mListsRpt.GetDeleteCommand(aConn, aWheres);
        return mListsRpt.ExecuteNonQuery(vComm);
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        return -1;
      }
    }

    /// <summary>
    /// 更新指定的模型
    /// </summary>
    /// <returns>返回更新的条数</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int Update(DbConnection aConn, List<SqlWhere> aWheres, List<MListsRpt> aValueList, params string[] aValueColumns)
    {
      try
      {
        int vResult = 0;
        // The command, including the aWheres conditions, is built once; each model then supplies
        // only the values for aValueColumns.
        DbCommand vComm = mListsRpt.GetUpdateCommand(aConn, aWheres, aValueColumns);
        foreach (MListsRpt vModel in aValueList)
        {
          // The column list passed here limits which of the model's properties are bound, so other
          // properties of vModel are not used.
          mListsRpt.SetParameter(vComm, vModel, aValueColumns);
          int vDbResult = mListsRpt.ExecuteNonQuery(vComm);
          vResult += vDbResult;
        }
        return vResult;
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        return -1;
      }
    }

    /// <summary>
    /// 更新指定列为指定内容
    /// </summary>
    /// <returns>返回受影响条数</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int Update(DbConnection aConn, List<SqlWhere> aWheres, object aValue, string aValueColumn)
    {
      try
      {
        // Single-value form: one column, one value and one execution, with no model involved.
        DbCommand vComm = mListsRpt.GetUpdateCommand(aConn, aWheres, aValueColumn);
        mListsRpt.SetParameter(vComm, aValueColumn, aValue);

        return mListsRpt.ExecuteNonQuery(vComm);
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        return -1;
      }
    }

    /// <summary>
    /// 根据索引获取指定数据
    /// </summary>
    /// <returns>返回指定模型</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static MListsRpt GetByIndex(DbConnection aConn
		,long aID
		,DateTime aReportDate
		,CommEnum.EDeviceType aDeviceType 
		, params SqlColumn[] aColumns)
    {
      try

      {
        // Three equality conditions joined with And form the lookup key ID + ReportDate +
        // DeviceType; all three must match.
        List<SqlWhere> vWheres = new List<SqlWhere>();
        SqlWhere vWhereID = mListsRpt.GetWhereEqual(ESqlConnectionSign.And, "ID", aID);
        vWheres.Add(vWhereID);
        SqlWhere vWhereReportDate = mListsRpt.GetWhereEqual(ESqlConnectionSign.And, "ReportDate", aReportDate);
        vWheres.Add(vWhereReportDate);
        SqlWhere vWhereDeviceType = mListsRpt.GetWhereEqual(ESqlConnectionSign.And, "DeviceType", aDeviceType);
        vWheres.Add(vWhereDeviceType);
        List<MListsRpt> vList = new List<MListsRpt>();
        // Sorts and groups are null, so the row order among duplicate matches comes from the
        // database.
        DbCommand vComm = mListsRpt.GetSelectCommand(aConn, vWheres, null, null, aColumns);
        using (DbDataReader vReader = mListsRpt.ExecuteReader(vComm))
        {
          if (vReader != null)
          {
            // The break below stops after the first row, so at most one model is built even if
            // several rows match.
            while (vReader.Read())
            {
              MListsRpt vModel = new MListsRpt();
              ReaderToModel(vReader, vModel, aColumns);
              vList.Add(vModel);
              break;
            }
          }
        }
        if (vList.Count > 0)
        {
          return vList[0];
        }
        else
        {
          // Null means no row matched; the catch below also returns null, so callers cannot tell a
          // miss from an error.
          return null;
        }
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        return null;
      }
    }
    /// <summary>
    /// 获取指定条件的数据量
    /// </summary>
    /// <returns>返回数据量</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetCount(DbConnection aConn, List<SqlWhere> aWheres)
    {
      try
      {
        // Passing the expression COUNT(*) as the only column turns the select into a row count
        // returned as a scalar.
        DbCommand vComm = mListsRpt.GetSelectCommand(aConn, aWheres, null, null, new SqlColumn()
        {
          ColumnName = "COUNT(*)"
        });

        return MyConvert.ToInt(mListsRpt.ExecuteScalar(vComm));
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        // 0 on error is the same value as a real empty result.
        return 0;
      }
    }

    /// <summary>
    /// 获取指定条件的数据列表
    /// </summary>
    /// <returns>返回数据列表</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<MListsRpt> GetList(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
    {
      try
      {
        List<MListsRpt> vList = new List<MListsRpt>();
        // aColumns is passed both to the command and to ReaderToModel, so only the selected
        // columns are mapped.
        DbCommand vComm = mListsRpt.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
        using (DbDataReader vReader = mListsRpt.ExecuteReader(vComm))
        {
          if (vReader != null)
          {
            while (vReader.Read())
            {
              MListsRpt vModel = new MListsRpt();
              ReaderToModel(vReader, vModel, aColumns);
              vList.Add(vModel);
            }
          }
        }
        // An empty list means nothing matched; null, from the catch, means the query failed.
        return vList;
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        return null;
      }
    }


    /// <summary>
    /// 获取指定条件的首行首列
    /// </summary>
    /// <returns>返回首行首列</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static object GetScalar(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
    {
      try
      {
        DbCommand vComm = mListsRpt.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
        // Returns the first column of the first row exactly as ExecuteScalar gives it, without
        // conversion.
        return mListsRpt.ExecuteScalar(vComm);
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        return null;
      }
    }

    /// <summary>
    /// 获取指定条件的数据阅读器
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetDataReader(DbConnection aConn, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
    {
      try
      {
        DbCommand vComm = mListsRpt.GetSelectCommand(aConn, aWheres, aSorts, aGroups, aColumns);
        using (DbDataReader vReader = mListsRpt.ExecuteReader(vComm))
        {
          if (vReader != null)
          {
            // The callback runs inside the using block, so the reader is disposed as soon as
            // Invoke returns; the callback must finish reading before then and must not keep the
            // reader.
            aCallback.Invoke(vReader);
          }
        }
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
      }
    }

    /// <summary>
    /// 获取指定条件的数据阅读器
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetDataReader(DbCommand _Comm, IDbDataReaderCallBack aCallback)
    {
      try
      {
        // The caller supplies the command whole, so no conditions, sorts or columns are added
        // here.
        using (DbDataReader vReader = mListsRpt.ExecuteReader(_Comm))
        {
          if (vReader != null)
          {
            aCallback.Invoke(vReader);
          }
        }
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
      }
    }

		/// <summary>
    /// 将阅读器单行数据映射到模型
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ReaderToModel(DbDataReader aReader, MListsRpt aTargetModel, params SqlColumn[] aColumns)
    {
      try

      {
        // A null target is silently skipped, and no column is read.
        if (aTargetModel == null)
          return;
        //如果没有指定字段
        //逐个映射
        if (aColumns == null || aColumns.Length == 0)
        {
			// With no column list every one of the nine columns is read by name; if the result set
			// lacks one, the indexer throws, the catch logs it, and the properties after that
			// column keep their earlier values.
			aTargetModel.SqlSetID(aReader["ID"]);
			aTargetModel.SqlSetClick(aReader["Click"]);
			aTargetModel.SqlSetCost(aReader["Cost"]);
			aTargetModel.SqlSetImpression(aReader["Impression"]);
			aTargetModel.SqlSetCpc(aReader["Cpc"]);
			aTargetModel.SqlSetCtr(aReader["Ctr"]);
			aTargetModel.SqlSetReportDate(aReader["ReportDate"]);
			aTargetModel.SqlSetDeviceType(aReader["DeviceType"]);
			aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
					  }
        else //指定了字段的链表
        {
          foreach (SqlColumn vColumn in aColumns)
          {
			object vValue = null;
			// The value is read before the name is matched, so every requested name must exist in
			// the result set, even one the switch below does not handle.
			vValue = aReader[vColumn.ColumnName];
			// Matching is exact and case-sensitive: "id" is not "ID" and is ignored, as is any
			// name without a case, e.g. a COUNT(*) column.
			switch (vColumn.ColumnName)
			{
				case "ID":
				{
					aTargetModel.SqlSetID(vValue);
					break;
				}
				case "Click":
				{
					aTargetModel.SqlSetClick(vValue);
					break;
				}
				case "Cost":
				{
					aTargetModel.SqlSetCost(vValue);
					break;
				}
				case "Impression":
				{
					aTargetModel.SqlSetImpression(vValue);
					break;
				}
				case "Cpc":
				{
					aTargetModel.SqlSetCpc(vValue);
					break;
				}
				case "Ctr":
				{
					aTargetModel.SqlSetCtr(vValue);
					break;
				}
				case "ReportDate":
				{
					aTargetModel.SqlSetReportDate(vValue);
					break;
				}
				case "DeviceType":
				{
					aTargetModel.SqlSetDeviceType(vValue);
					break;
				}
				case "LastUpdateTime":
				{
					aTargetModel.SqlSetLastUpdateTime(vValue);
					break;
				}

            }
          }
        }
      }
      catch (Exception ex)
      {
        // A read error ends the mapping partway through, leaving a partly filled model that the
        // caller still receives.
        LogContext.GetLogger().Print.Error(ex);
      }
    }

    /// <summary>
    ///根据模型类型设置各个字段的默认值
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetAddDefaultBase(DBKey aKey, MListsRpt aSource)
    {
      try
      {

        // A null model is skipped silently.
        if (aSource == null) return;
        aSource.ID = 0;
        aSource.Click = 0;
        aSource.Cost = 0;
        aSource.Impression = 0;
        aSource.Cpc = 0;
        aSource.Ctr = 0;
        // Both date fields take the local time of this call, so two models set up one after the
        // other can differ by a few ticks.
        aSource.ReportDate = DateTime.Now;
        aSource.DeviceType = default(CommEnum.EDeviceType);
        aSource.LastUpdateTime = DateTime.Now;
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
      }
    }

    /// <summary>
    ///将源模型的一个或多个属性编辑成目标模型相同属性的值
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Edit(MListsRpt aSource, MListsRpt aValue, params string[] aValueColumns)
    {
      try
      {
        // Nothing happens unless both models are given; a null aValueColumns makes the foreach
        // throw, and the catch logs it.
        if (aSource != null && aValue != null)
        {
          foreach (string vColumn in aValueColumns)
          {
            // Copies from aValue into aSource one named property at a time; names are exact and
            // case-sensitive, and unknown names are ignored.
            switch (vColumn)
            {
              case "ID":
              {
                aSource.ID = aValue.ID;
                break;
              }
              case "Click":
              {
                aSource.Click = aValue.Click;
                break;
              }
              case "Cost":
              {
                aSource.Cost = aValue.Cost;
                break;
              }
              case "Impression":
              {
                aSource.Impression = aValue.Impression;
                break;
              }
              case "Cpc":
              {
                aSource.Cpc = aValue.Cpc;
                break;
              }
              case "Ctr":
              {
                aSource.Ctr = aValue.Ctr;
                break;
              }
              case "ReportDate":
              {
                aSource.ReportDate = aValue.ReportDate;
                break;
              }
              case "DeviceType":
              {
                aSource.DeviceType = aValue.DeviceType;
                break;
              }
              case "LastUpdateTime":
              {
                aSource.LastUpdateTime = aValue.LastUpdateTime;
                break;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
      }
    }



    /// <summary>
    ///将源模型的相关属性备份
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UpdateBak(MListsRpt aSource)
    {
      try
      {
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
      }
    }

    /// <summary>
    ///将副本模型的相关属性还原到源模型
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RestoreBak(MListsRpt aSource)
    {
      try
      {
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
      }
    }




    /// <summary>
    /// 获取指定条件的数据列表
    /// 使用GetSelectFullCommand
    /// </summary>
    /// <returns>返回数据列表</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static List<MListsRpt> GetList(DBKey aKey, DateTime aStartData, DateTime aEndDate, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
    {
      try
      {
        List<MListsRpt> vList = new List<MListsRpt>();

        // The connection comes from a DBHelper built from aKey instead of a connection passed in
        // by the caller.
        DBHelper vDbHelp = new DBHelper(aKey);

        // GetSelectFullCommand also takes the start and end dates in addition to the usual
        // conditions, sorts, groups and columns.
        DbCommand vComm = mListsRpt.GetSelectFullCommand(vDbHelp.Conn, aStartData, aEndDate, aWheres, aSorts, aGroups, aColumns);
        using (DbDataReader vReader = mListsRpt.ExecuteReader(vComm))
        {
          if (vReader != null)
          {
            while (vReader.Read())
            {
              MListsRpt vModel = new MListsRpt();
              object vObj = null;
              // Only ID is mapped from each row, and the other properties keep the values
              // MListsRpt gives them on construction.
              vObj = vReader["ID"];
              // A DBNull ID is not converted, so that model keeps its constructed ID.
              if (vObj != DBNull.Value)
                vModel.ID = MyConvert.ToLong(vObj);
              vList.Add(vModel);
            }
          }
        }
        return vList;
      }
      catch (Exception ex)
      {
        LogContext.GetLogger().Print.Error(ex);
        return null;
      }
    }

	static BListsRpt()
	{
		// Runs once per application domain, before the first access to any static member, so every
		// method above sees this instance.
		mListsRpt = BLL.Factory.DalFactory.EditorDB.ListsRpt;
	}
  }

}
