/// <summary>
/// 数据库操作之: 表「SeniorGolden」
/// </summary>
using System;
using System.Collections.Generic;
using System.Text;
using Pro.Common;
using System.Data.Common;
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL;
using System.Linq;
using System.Data.SQLite;


namespace Editor.DalSQLite.EditorDB
{
  /// <summary>
  /// 字段列表
  /// </summary>
  public partial class DSeniorGolden : DBasic, ISeniorGolden
  {
    // 表「SeniorGolden」的本表字段: the table's own name, read by GetMax and the where builders below.
    private static readonly string tableName = JW_SeniorGolden.TableName;

    // The default-tag and upload commands write another product's columns (IsDefault, ImageType, LightingType, ProductCode,
    // SizeName, Owner, ProcessType, IndexID, Uuid, CreateTime ...) and its EUseAnontherPlan enum, which the golden table and
    // no part have: they stay out of the build.
#if GOLDEN_OTHER_PRODUCT_COLUMNS
    /// <summary>
    /// 使用默认值
    /// </summary>
    /// <param name="aConn"></param>
    /// <param name="aIndexs"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DbCommand GetDefaultTagCommand(DbConnection aConn, List<Int64> aIndexs)
    {

      var Ss = new StringBuilder();
      var ParameterList = new List<SQLiteParameter>();
      // Turns the default flag back to its non-default value on records that currently hold it.
      // The filters below limit this to records sharing one image type, lighting type, product
      // code, size, department, owner and process type.
      Ss.Append("update " + JW_SeniorGolden.TableName + " set " + JW_SeniorGolden.IsDefault + "=" + ((int)Editor.Domain.Enum.EUseAnontherPlan.Default).ToString() + " ");
      Ss.Append("where " + JW_SeniorGolden.IsDefault + "=" + ((int)Editor.Domain.Enum.EUseAnontherPlan.IsDefault).ToString());


      // Every filter uses a named parameter. Anything that runs this command has to bind each of
      // these names.
      Ss.Append(" and " + JW_SeniorGolden.ImageType + "=@imagetype ");
      Ss.Append(" and " + JW_SeniorGolden.LightingType + "=@lightingtype ");
      Ss.Append(" and " + JW_SeniorGolden.ProductCode + "=@productcode ");
      Ss.Append(" and " + JW_SeniorGolden.SizeName + "=@sizename ");
      Ss.Append(" and " + JW_SeniorGolden.ProductDept + "=@productdept ");
      Ss.Append(" and " + JW_SeniorGolden.Owner + "=@owner ");
      Ss.Append(" and " + JW_SeniorGolden.ProcessType + "=@processtype ");
      Ss.Append(" and " + JW_SeniorGolden.IndexID + " in (" + string.Join(",", aIndexs.Select((x, i) => "@uniqueid" + i)) + ") ");
      ParameterList.AddRange(aIndexs.Select((x, i) => new SQLiteParameter() { ParameterName = "@uniqueid" + i, Value = x }));
      DbCommand comm = new SQLiteCommand();
      comm.Connection = aConn;
      comm.CommandText = Ss.ToString();
      comm.Parameters.AddRange(ParameterList.ToArray());
      return comm;

    }
    /// <summary>
    /// 使用默认值
    /// </summary>
    /// <param name="aConn"></param>
    /// <param name="aIndex"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DbCommand GetDefaultTagCommand(DbConnection aConn, Int64 aIndex)
    {

      var Ss = new StringBuilder();
      var ParameterList = new List<SQLiteParameter>();
      Ss.Append("update " + JW_SeniorGolden.TableName + " set " + JW_SeniorGolden.IsDefault + "=" + ((int)Editor.Domain.Enum.EUseAnontherPlan.Default).ToString() + " ");
      Ss.Append("where " + JW_SeniorGolden.IsDefault + "=" + ((int)Editor.Domain.Enum.EUseAnontherPlan.IsDefault).ToString());

      Ss.Append(" and " + JW_SeniorGolden.ImageType + "=@imagetype ");
      Ss.Append(" and " + JW_SeniorGolden.LightingType + "=@lightingtype ");
      Ss.Append(" and " + JW_SeniorGolden.ProductCode + "=@productcode ");
      Ss.Append(" and " + JW_SeniorGolden.SizeName + "=@sizename ");
      Ss.Append(" and " + JW_SeniorGolden.ProductDept + "=@productdept ");
      Ss.Append(" and " + JW_SeniorGolden.Owner + "=@owner ");
      Ss.Append(" and " + JW_SeniorGolden.ProcessType + "=@processtype ");
      // Excludes the record itself, so only the other records in the same group lose their default
      // flag. The record with this index keeps its own flag.
      Ss.Append(" and " + JW_SeniorGolden.IndexID + "<>@uniqueid ");
      ParameterList.Add(new SQLiteParameter() { ParameterName = "@uniqueid", Value = aIndex });
      DbCommand comm = new SQLiteCommand();
      comm.Connection = aConn;
      comm.CommandText = Ss.ToString();
      comm.Parameters.AddRange(ParameterList.ToArray());
      return comm;

    }
    /// <summary>
    /// 上传记录Uuid更新
    /// </summary>
    /// <param name="aConn"></param>
    /// <param name="aUuid"></param>
    /// <param name="aID"></param>
    /// <param name="aPlanID"></param>
    /// <param name="aGroupID"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DbCommand GetUploadAddCommand(DbConnection aConn, Int64 aUuid, Int64 aID, Int64 aPlanID, Int64 aGroupID)
    {


      var Ss = new StringBuilder();
      var ParameterList = new List<SQLiteParameter>();
      Ss.Append("update " + JW_SeniorGolden.TableName + " set ");
      Ss.Append(JW_SeniorGolden.PlanID + "=@" + JW_SeniorGolden.PlanID + ",");
      Ss.Append(JW_SeniorGolden.ID + "=@" + JW_SeniorGolden.ID + ",");
      Ss.Append(JW_SeniorGolden.UploadAt + "=@" + JW_SeniorGolden.UploadAt + ",");
      Ss.Append(JW_SeniorGolden.IndieToCloud + "=@" + JW_SeniorGolden.IndieToCloud + ",");
      // Uuid is both assigned and used as the filter, with the same parameter. The row's Uuid
      // therefore keeps its value.
      Ss.Append(JW_SeniorGolden.Uuid + "=@" + JW_SeniorGolden.Uuid + ",");
      Ss.Append(JW_SeniorGolden.GroupID + "=@" + JW_SeniorGolden.GroupID + ",");
      Ss.Append(JW_SeniorGolden.ImageType + "=@" + JW_SeniorGolden.ImageType + ",");
      Ss.Append(JW_SeniorGolden.LightingType + "=@" + JW_SeniorGolden.LightingType + ",");
      Ss.Append(JW_SeniorGolden.ProductCode + "=@" + JW_SeniorGolden.ProductCode + ",");
      Ss.Append(JW_SeniorGolden.SizeName + "=@" + JW_SeniorGolden.SizeName + ",");
      Ss.Append(JW_SeniorGolden.ProductDept + "=@" + JW_SeniorGolden.ProductDept + ",");
      Ss.Append(JW_SeniorGolden.Owner + "=@" + JW_SeniorGolden.Owner + ",");
      Ss.Append(JW_SeniorGolden.ProcessType + "=@" + JW_SeniorGolden.ProcessType + ",");
      Ss.Append(JW_SeniorGolden.Current + "=@" + JW_SeniorGolden.Current + ",");
      Ss.Append(JW_SeniorGolden.Max + "=@" + JW_SeniorGolden.Max + ",");
      Ss.Append(JW_SeniorGolden.Min + "=@" + JW_SeniorGolden.Min + ",");
      Ss.Append(JW_SeniorGolden.Special + "=@" + JW_SeniorGolden.Special + ",");
      Ss.Append(JW_SeniorGolden.Img + "=@" + JW_SeniorGolden.Img + ",");
      Ss.Append(JW_SeniorGolden.CreateTime + "=@" + JW_SeniorGolden.CreateTime + ",");
      Ss.Append(JW_SeniorGolden.IsDefault + "=@" + JW_SeniorGolden.IsDefault + ",");
      // Drops the trailing comma left by the last set clause. Without this, the statement would
      // end in ",  where" and would not parse.
      Ss.Remove(Ss.Length - 1, 1);
      // "where 1" is always true. It lets each following condition begin with " and" without
      // special handling for the first one.
      Ss.Append(" where 1");
      // The update matches on Uuid alone. Every row with this Uuid is rewritten, and a Uuid with
      // no matching row changes nothing.
      Ss.Append(" and " + JW_SeniorGolden.Uuid + "=@" + JW_SeniorGolden.Uuid);

      // The record's ID, PlanID and GroupID are set to the given values. The cloud
      // flag and the default flag are cleared as well.
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.ID, Value = aID });
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.PlanID, Value = aPlanID });
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.GroupID, Value = aGroupID });
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.IndieToCloud, Value = 0 });
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.IsDefault, Value = 0 });
      // CreateTime is restamped with the current time on every call. The stored value shows when
      // the upload was recorded, not when the record was first made.
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.CreateTime, Value = MyTools.CurrentDateTime() });
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.Uuid, Value = aUuid });
      DbCommand comm = new SQLiteCommand();
      comm.Connection = aConn;
      comm.CommandText = Ss.ToString();
      comm.Parameters.AddRange(ParameterList.ToArray());
      return comm;

    }
    /// <summary>
    /// 上传记录Uuid更新
    /// </summary>
    /// <param name="aConn"></param>
    /// <param name="aUuid"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DbCommand GetUploadUpdateCommand(DbConnection aConn, Int64 aUuid)
    {
      var Ss = new StringBuilder();
      var ParameterList = new List<SQLiteParameter>();
      Ss.Append("update " + JW_SeniorGolden.TableName + " set ");
      Ss.Append(JW_SeniorGolden.PlanID + "=@" + JW_SeniorGolden.PlanID + ",");
      Ss.Append(JW_SeniorGolden.ID + "=@" + JW_SeniorGolden.ID + ",");
      Ss.Append(JW_SeniorGolden.UploadAt + "=@" + JW_SeniorGolden.UploadAt + ",");
      Ss.Append(JW_SeniorGolden.IndieToCloud + "=@" + JW_SeniorGolden.IndieToCloud + ",");
      Ss.Append(JW_SeniorGolden.Uuid + "=@" + JW_SeniorGolden.Uuid + ",");
      Ss.Append(JW_SeniorGolden.GroupID + "=@" + JW_SeniorGolden.GroupID + ",");
      Ss.Append(JW_SeniorGolden.ImageType + "=@" + JW_SeniorGolden.ImageType + ",");
      Ss.Append(JW_SeniorGolden.LightingType + "=@" + JW_SeniorGolden.LightingType + ",");
      Ss.Append(JW_SeniorGolden.ProductCode + "=@" + JW_SeniorGolden.ProductCode + ",");
      Ss.Append(JW_SeniorGolden.SizeName + "=@" + JW_SeniorGolden.SizeName + ",");
      Ss.Append(JW_SeniorGolden.ProductDept + "=@" + JW_SeniorGolden.ProductDept + ",");
      Ss.Append(JW_SeniorGolden.Owner + "=@" + JW_SeniorGolden.Owner + ",");
      Ss.Append(JW_SeniorGolden.ProcessType + "=@" + JW_SeniorGolden.ProcessType + ",");
      Ss.Append(JW_SeniorGolden.Current + "=@" + JW_SeniorGolden.Current + ",");
      Ss.Append(JW_SeniorGolden.Max + "=@" + JW_SeniorGolden.Max + ",");
      Ss.Append(JW_SeniorGolden.Min + "=@" + JW_SeniorGolden.Min + ",");
      Ss.Append(JW_SeniorGolden.Special + "=@" + JW_SeniorGolden.Special + ",");
      Ss.Append(JW_SeniorGolden.Img + "=@" + JW_SeniorGolden.Img + ",");
      Ss.Append(JW_SeniorGolden.CreateTime + "=@" + JW_SeniorGolden.CreateTime + ",");
      Ss.Append(JW_SeniorGolden.IsDefault + "=@" + JW_SeniorGolden.IsDefault + ",");
      Ss.Remove(Ss.Length - 1, 1);
      Ss.Append(" where 1");
      Ss.Append(" and " + JW_SeniorGolden.Uuid + "=@" + JW_SeniorGolden.Uuid);
      // This variant binds only the cloud flag, the default flag, CreateTime and Uuid. It leaves
      // out the ID, PlanID and GroupID values that the add command sets.
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.IndieToCloud, Value = 0 });
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.IsDefault, Value = 0 });
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.CreateTime, Value = MyTools.CurrentDateTime() });
      ParameterList.Add(new SQLiteParameter() { ParameterName = JW_SeniorGolden.Uuid, Value = aUuid });
      DbCommand comm = new SQLiteCommand();
      comm.Connection = aConn;
      comm.CommandText = Ss.ToString();
      comm.Parameters.AddRange(ParameterList.ToArray());
      return comm;

    }
#endif

    /// <summary>
    /// 获取指定列最大值
    /// </summary>
    /// <param name="aConn"></param>
    /// <param name="aColumn"></param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Int64 GetMax(DbConnection aConn, string aColumn)
    {
      // ifnull gives 0 when the table has no rows, because max() of an empty set returns NULL. For
      // example, an empty table yields 0, and rows holding 3 and 7 yield 7. The column name goes
      // straight into the SQL text, so it must be a real column of this table.
      string sqls = string.Format("select ifnull(max({0}),0) from {1}", aColumn, tableName);
      // The scalar is converted to Int64. A column with non-integer content passes through
      // MyConvert.ToLong.
      return MyConvert.ToLong(ExecuteScalar(aConn, sqls, Array.Empty<DbParameter>()));
    }
    #region Basic
    /// <summary>
    /// 操作 字段：相等
    /// </summary>
    /// <param name="aConnectionSign">逻辑运算符</param>
    /// <param name="aColumnName">字段名</param>
    /// <param name="aValue">参数</param>
    /// <returns>Model</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
    {
      // Builds an equality condition against this class's table. aConnectionSign sets how the
      // condition joins the ones before it.
      return this.GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.Equal, aValue);
    }
    /// <summary>
    /// 操作 字段：不相等
    /// </summary>
    /// <param name="aConnectionSign">逻辑运算符</param>
    /// <param name="aColumnName">字段名</param>
    /// <param name="aValue">参数</param>
    /// <returns>Model</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SqlWhere GetWhereNotEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
    {
      // Same as the equality condition, but the result holds rows whose column differs from
      // aValue.
      return this.GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.UnEqual, aValue);
    }
    /// <summary>
    /// 操作 字段：两值之间
    /// </summary>
    /// <param name="aConnectionSign">逻辑运算符</param>
    /// <param name="aColumnName">字段名</param>
    /// <param name="aLeft">左侧值</param>
    /// <param name="aRight">右侧值</param>
    /// <returns>Model</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, Int64 aLeft, Int64 aRight)
    {
      // The bounds go in as a two-element array, lower bound first and upper bound second.
      // Swapping them would turn the range into a different condition.
      var MArray = new Int64[] { aLeft, aRight };
      // The array is passed as a single value. GetWhere reads both bounds from it for the
      // between-and condition.
      return this.GetWhere(tableName, aColumnName, aConnectionSign, ESqlSearchSign.BetweenAnd, MArray);
    }
    #endregion

  }
}
