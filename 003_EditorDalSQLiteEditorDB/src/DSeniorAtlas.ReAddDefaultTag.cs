/*
 * Builds two SQLite commands for the senior atlas specification table. One rewrites selected
 * columns of an existing record, and the other reads rows that match a fixed pair of key values
 * and a caller-supplied list of IDs. Each method follows the same steps: assemble the SQL text in
 * a StringBuilder, collect SQLiteParameter objects in a list, then attach both to a new
 * SQLiteCommand bound to the caller's connection. The command is returned without being executed.
 * The two methods share no state and can be called in any order.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

using Pro.Common;

using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;

//----------------------------------------------------------------
//关系型数据库
//----------------------------------------------------------------
namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorAtlas : DBasic, ISeniorAtlas    //编辑高级功能-图录设置-规格
    {
        /// <summary>
        /// Builds, but does not run, an UPDATE on the row in scope aSUUID whose NewSeq column
        /// equals aUUID. It writes the given plan and group identifiers, fixed flag values and a
        /// fresh update timestamp. The NoInlining attribute keeps the JIT from inlining this method
        /// into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetDeleteReAddCommand(DbConnection aConn, long aSUUID, long aPlanUUID, long aPlanID, long aGroupUUID, long aGroupID, long aUUID)
        {
            StringBuilder lSql = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();

            //更新-指定的记录
            lSql.Append(@"UPDATE " + JW_SeniorAtlas.TableName + " SET ");
            lSql.Append(@"fdIsSystemLayer=@fdIsSystemLayer,");
            lSql.Append(@"fdPlanUUID=@fdPlanUUID,");
            lSql.Append(@"fdPlanID=@fdPlanID,");
            lSql.Append(@"fdGroupUUID=@fdGroupUUID,");
            lSql.Append(@"fdGroupID=@fdGroupID,");
            lSql.Append(@"fdIsUpdate=@fdIsUpdate,");
            lSql.Append(@"fdIsDataReady=@fdIsDataReady,");
            lSql.Append(@"fdSerialNumber=@fdSerialNumber,");
            lSql.Append(@"fdSerialString=@fdSerialString,");
            lSql.Append(@"fdSerialGroupUUID=@fdSerialGroupUUID,");
            lSql.Append(@"fdSerialGroupID=@fdSerialGroupID,");
            lSql.Append(@"fdSerialPlanUUID=@fdSerialPlanUUID,");
            lSql.Append(@"fdSerialPlanID=@fdSerialPlanID,");
            lSql.Append(@"fdMapFrameLayer=@fdMapFrameLayer,");
            lSql.Append(@"fdMapFrameWidth=@fdMapFrameWidth,");
            lSql.Append(@"fdMapFrameHeight=@fdMapFrameHeight,");
            lSql.Append(@"fdMapFrameType=@fdMapFrameType,");
            lSql.Append(@"fdInfoPageLayer=@fdInfoPageLayer,");
            lSql.Append(@"fdInfoPageWidth=@fdInfoPageWidth,");
            lSql.Append(@"fdInfoPageHeight=@fdInfoPageHeight,");
            lSql.Append(@"fdCoordinateLayer=@fdCoordinateLayer,");
            lSql.Append(@"fdCoordinateStyle=@fdCoordinateStyle,");
            lSql.Append(@"fdCoordinateInterval=@fdCoordinateInterval,");
            lSql.Append(@"fdKiloLayer=@fdKiloLayer,");
            lSql.Append(@"fdDPILayer=@fdDPILayer,");
            lSql.Append(@"fdConnectingLayer=@fdConnectingLayer,");
            lSql.Append(@"fdIndexMapLayer=@fdIndexMapLayer,");
            lSql.Append(@"fdRotateAngleLayer=@fdRotateAngleLayer,");
            lSql.Append(@"fdPixelSize=@fdPixelSize,");
            lSql.Append(@"fdPageAltitudeStandard=@fdPageAltitudeStandard,");
            lSql.Append(@"fdPageAltitudeBeyond=@fdPageAltitudeBeyond,");
            lSql.Append(@"fdUpdateDate=@fdUpdateDate ");
            // The target row is found through a subquery on NewSeq rather than on fdUUID directly.
            // aSUUID is concatenated into the inner WHERE as text and also bound as @fdSUUID for
            // the outer one. Since it is a long, the inserted text is only digits. Example:
            // aSUUID=5 and aUUID=3 give an inner "WHERE fdSUUID=5", and the outer clause then
            // updates the rows in scope 5 whose NewSeq is 3.
            lSql.Append(@"WHERE fdSUUID=@fdSUUID AND fdUUID IN (SELECT fdUUID FROM (SELECT fdUUID,NewSeq FROM " + JW_SeniorAtlas.TableName + " WHERE fdSUUID=" + aSUUID.ToString());
            lSql.Append(@")WHERE NewSeq=@NewSeq);");

            // Although it is bound to aUUID, this parameter is compared against the NewSeq column,
            // not fdUUID.
            lParams.Add(new SQLiteParameter() { ParameterName = "@NewSeq", Value = aUUID });
            lParams.Add(new SQLiteParameter() { ParameterName = "@fdSUUID", Value = aSUUID });
            // Each row touched by this command gets the same fixed values: fdIsSystemLayer 0, and
            // fdIsUpdate and fdIsDataReady 1.
            lParams.Add(new SQLiteParameter() { ParameterName = "@fdIsSystemLayer", Value = 0L });
            lParams.Add(new SQLiteParameter() { ParameterName = "@fdPlanUUID", Value = aPlanUUID});
            lParams.Add(new SQLiteParameter() { ParameterName = "@fdPlanID", Value = aPlanID});
            lParams.Add(new SQLiteParameter() { ParameterName = "@fdGroupUUID", Value = aGroupUUID});
            lParams.Add(new SQLiteParameter() { ParameterName = "@fdGroupID", Value = aGroupID});
            lParams.Add(new SQLiteParameter() { ParameterName = "@fdIsUpdate", Value = 1});
            lParams.Add(new SQLiteParameter() { ParameterName = "@fdIsDataReady", Value = 1 });
            // The timestamp is taken when the command is built, so a command executed later still
            // carries the earlier time.
            lParams.Add(new SQLiteParameter() { ParameterName = "@fdUpdateDate", Value = MyTools.CurrentDateTime() });

            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }

        /// <summary>
        /// Builds a SELECT that returns every specification column for rows whose fdID is in
        /// aIndexs, sorted by ascending fdID. Rows must also have fdSuuid 0 and fdUuid 2. A null
        /// aIndexs throws from the LINQ Select call before any command is created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetDefaultTagCommand(DbConnection aConn, List<long> aIndexs)
        {
            StringBuilder lSql = new StringBuilder();
            List<SQLiteParameter> lParams = new List<SQLiteParameter>();

            //查询-指定的记录
            lSql.Append(@"SELECT ");
            // fdID comes back under the alias '1Seq', so any code reading the result by column
            // name must use that alias instead of fdID.
            lSql.Append(@"fdID AS '1Seq' ");
            lSql.Append(@",fdSUUID ");
            lSql.Append(@",fdUUID ");
            lSql.Append(@",fdIsCustom ");
            lSql.Append(@",fdIsSystemLayer ");
            lSql.Append(@",fdScaleName ");
            lSql.Append(@",fdScaleValue ");
            lSql.Append(@",fdPlanUUID ");
            lSql.Append(@",fdPlanID ");
            lSql.Append(@",fdGroupUUID ");
            lSql.Append(@",fdGroupID ");
            lSql.Append(@",fdIsUpdate ");
            lSql.Append(@",fdIsDelete ");
            lSql.Append(@",fdIsDataReady ");
            lSql.Append(@",fdSerialNumber ");
            lSql.Append(@",fdSerialString ");
            //同图多图
            lSql.Append(@",fdSerialGroupUUID ");
            lSql.Append(@",fdSerialGroupID ");
            lSql.Append(@",fdSerialPlanUUID ");
            lSql.Append(@",fdSerialPlanID ");
            //图廓框
            lSql.Append(@",fdMapFrameLayer ");
            lSql.Append(@",fdMapFrameWidth ");
            lSql.Append(@",fdMapFrameHeight ");
            lSql.Append(@",fdMapFrameType ");
            //信息页
            lSql.Append(@",fdInfoPageLayer ");
            lSql.Append(@",fdInfoPageWidth ");
            lSql.Append(@",fdInfoPageHeight ");
            //点坐标
            lSql.Append(@",fdCoordinateLayer ");
            lSql.Append(@",fdCoordinateStyle ");
            lSql.Append(@",fdCoordinateInterval ");
            //米里
            lSql.Append(@",fdKiloLayer ");
            //分辨率
            lSql.Append(@",fdDPILayer ");
            lSql.Append(@",fdConnectingLayer ");
            lSql.Append(@",fdIndexMapLayer ");
            lSql.Append(@",fdRotateAngleLayer ");
            lSql.Append(@",fdPixelSize ");
            lSql.Append(@",fdPageAltitudeStandard ");//参考高程
            lSql.Append(@",fdPageAltitudeBeyond ");//超出计算条件
            lSql.Append(@",fdUpdateDate ");
            // The two key values are written into the SQL text as literals rather than bound as
            // parameters.
            lSql.Append(@"FROM " + JW_SeniorAtlas.TableName + @" WHERE fdSuuid=" + 0.ToString() + @"");
            lSql.Append(@" AND fdUuid=" + 2.ToString() + @" ");
            lSql.Append(@"AND fdID IN ");
            // Creates one placeholder per list element, named by its position. For example,
            // aIndexs {7, 9} produces "(@fdID0,@fdID1) ". An empty list produces an empty IN list.
            lSql.Append(@"(" + string.Join(@",", aIndexs.Select((x, i) => "@fdID" + i)) + @") ");
            lSql.Append(@"ORDER BY fdID ASC;");
            // Binds each value under the name built from the same index i, so @fdID0=7 and
            // @fdID1=9 in the example above. Placeholders and parameters line up only while both
            // Select calls use the same "@fdID" + i naming.
            lParams.AddRange(aIndexs.Select((x, i) => new SQLiteParameter() { ParameterName = "@fdID" + i, Value = x }));

            // The command takes the caller's connection as given and does not open it.
            DbCommand lCmd = new SQLiteCommand();
            lCmd.Connection = aConn;
            lCmd.CommandText = lSql.ToString();
            lCmd.Parameters.AddRange(lParams.ToArray());
            return lCmd;
        }
    }
}
