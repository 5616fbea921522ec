/*
 * Builds a parameterized SQLite INSERT statement for the JW_SeniorGoodsWindow table and returns it
 * as an unexecuted command tied to the caller's connection. The command holds only SQL text. The
 * caller must add a value for every @name placeholder, then execute the command, and can reuse it
 * for many rows by resetting the values.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using Editor.Domain.EditorDB;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorGoodsWindow : DBasic, ISeniorGoodsWindow
    {
        /// <summary>
        /// Returns a new SQLiteCommand with its connection assigned but not opened, and with no
        /// transaction or parameters set. The caller owns the command and disposes it.
        /// </summary>
        public DbCommand GetInsertCommand(DbConnection aConn)
        {
            StringBuilder sb = new StringBuilder();
            // Interpolation is used only for the table name. Row values never enter the SQL text;
            // they arrive later through named parameters.
            sb.Append($"insert into {JW_SeniorGoodsWindow.TableName}");
            // Each fragment begins with spaces so that joined pieces never fuse into one token.
            // The column order here must match the placeholder order in the values list below, one
            // for one, so a new column has to be added in both lists at the same position.
            sb.Append($"       (IDX,DeleteStatus,OpenedStatus,ModifyOPID,ModifyIP,ModifyDate,Code,");
            sb.Append($"       CustomerIDX,CorporationIDX,ClassGoodsIDX,SortGoodsIDX,WordGoodsIDX,");
            sb.Append($"       GenericName,ROW,COL,WaterLevel,WaterLevelWarn,WaterLevelIncludeOwnDefineUse,");
            sb.Append($"       MaterialIDX,ContainerClassify,TemperatureDiff,TemperatureLimit,");
            sb.Append($"       CarryPart,PackagingUnit,MappingCode,AirOut,InspectOption,");
            sb.Append($"       ExpiryDateCheck,ExpiryDateBefore,IsLimitSheffRange,MaxCapacity,");
            sb.Append($"       MaxCapacityType,MaxRow,MaxCol,MaxStCol1st,MaxEdCol1st,MaxStCol2nd,MaxEdCol2nd,");
            sb.Append($"       MaxWaterLevel,MaxInspectionDate,Max24Hour,Max48Hour,Max72Hour,");
            sb.Append($"       RestoreOption,RestoreExecutionDay,RestoreCycleWastedOtherWarehouse,");
            sb.Append($"       RestoreCycleWastedOtherCell,ExtraWorkLossPoint,ExtraWorkLossTime,RackModify,");
            sb.Append($"       EmptyBoxIncludeSRT,EmptyBoxIncludeStock,EmptyBoxIncludeXOR,EmptyBoxInspectWhenInput,");
            sb.Append($"       EmptyBoxIncludeOut,EmptyBoxInspectWhenOutput,EmptyBoxIncludeInsp,");
            sb.Append($"       EmptyBoxInspectWhenInspect,EmptyBoxIncludeOutbound,EmptyBoxIncludeInbound,");
            sb.Append($"       InspectZone1LotCount,InspectZone1TrayCount,InspectZone2LotCount,InspectZone2TrayCount,");
            sb.Append($"       InspectZone3LotCount,InspectZone3TrayCount,");
            sb.Append($"       InspStandardZone1Remove,InspStandardZone2Remove,InspStandardZone3Remove,");
            sb.Append($"       UseYN,RevSpc,Remark,OwnDefUseYN,ULDSendingMode,MaxTrayStackQty,Zone,");
            sb.Append($"       ContainerUsageSpec,ContainerUsageCount,MappingCustomerCode)");
            // The closing parenthesis before this line directly touches "values". That is still
            // valid SQL, so no space is needed.
            sb.Append($"values(@IDX,@DeleteStatus,@OpenedStatus,@ModifyOPID,@ModifyIP,@ModifyDate,@Code,");
            sb.Append($"       @CustomerIDX,@CorporationIDX,@ClassGoodsIDX,@SortGoodsIDX,@WordGoodsIDX,");
            sb.Append($"       @GenericName,@ROW,@COL,@WaterLevel,@WaterLevelWarn,@WaterLevelIncludeOwnDefineUse,");
            sb.Append($"       @MaterialIDX,@ContainerClassify,@TemperatureDiff,@TemperatureLimit,");
            sb.Append($"       @CarryPart,@PackagingUnit,@MappingCode,@AirOut,@InspectOption,");
            sb.Append($"       @ExpiryDateCheck,@ExpiryDateBefore,@IsLimitSheffRange,@MaxCapacity,");
            sb.Append($"       @MaxCapacityType,@MaxRow,@MaxCol,@MaxStCol1st,@MaxEdCol1st,@MaxStCol2nd,@MaxEdCol2nd,");
            sb.Append($"       @MaxWaterLevel,@MaxInspectionDate,@Max24Hour,@Max48Hour,@Max72Hour,");
            sb.Append($"       @RestoreOption,@RestoreExecutionDay,@RestoreCycleWastedOtherWarehouse,");
            sb.Append($"       @RestoreCycleWastedOtherCell,@ExtraWorkLossPoint,@ExtraWorkLossTime,@RackModify,");
            sb.Append($"       @EmptyBoxIncludeSRT,@EmptyBoxIncludeStock,@EmptyBoxIncludeXOR,");
            sb.Append($"       @EmptyBoxInspectWhenInput,@EmptyBoxIncludeOut,@EmptyBoxInspectWhenOutput,");
            sb.Append($"       @EmptyBoxIncludeInsp,@EmptyBoxInspectWhenInspect,@EmptyBoxIncludeOutbound,");
            sb.Append($"       @EmptyBoxIncludeInbound,@InspectZone1LotCount,@InspectZone1TrayCount,");
            sb.Append($"       @InspectZone2LotCount,@InspectZone2TrayCount,@InspectZone3LotCount,");
            sb.Append($"       @InspectZone3TrayCount,@InspStandardZone1Remove,@InspStandardZone2Remove,");
            sb.Append($"       @InspStandardZone3Remove,@UseYN,@RevSpc,@Remark,@OwnDefUseYN,@ULDSendingMode,");
            sb.Append($"       @MaxTrayStackQty,@Zone,@ContainerUsageSpec,@ContainerUsageCount,");
            // Each placeholder must be bound with a parameter whose name matches the @name
            // exactly. The SQL text does not check this; a mismatch only appears when the command
            // is run.
            sb.Append($"       @MappingCustomerCode)");

            DbCommand dm = new SQLiteCommand();
            dm.Connection = aConn;
            // Setting the text last is only for readability. The command stays unprepared until
            // the caller runs it.
            dm.CommandText = sb.ToString();
            return dm;
        }
    }
}
