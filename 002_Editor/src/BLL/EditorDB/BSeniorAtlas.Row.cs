using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The row write of BSeniorAtlas.WordAndImageEdit's edits (written as `_DBHelper.ExecuteBool(SeniorAtlasDB.DoSqlUpdateString(row,
    /// columns, time))`, which no part holds): the edited row stamped with the run's update time, a Default row
    /// tagged Update, and the named columns written by UUID, as BSeniorAtlas.WordEditWorkers's update path.
    /// </summary>
    public partial class BSeniorAtlas
    {
        private static bool UpdateRow(DBHelper aHelper, MSeniorAtlas aRow, List<string> aColumns, DateTime aUpdateTime)
        {
            aRow.LastUpdateTime = aUpdateTime;
            if (aRow.Tag == ETagType.Default) aRow.Tag = ETagType.Update;
            using (DbCommand _UpdateCommand = _Interface.GetUpdateCommand(aHelper.Conn, aRow.UUID, aColumns.ToArray()))
            {
                _Interface.SetParameter(_UpdateCommand, "UUID", aRow.UUID);
                _Interface.SetParameter(_UpdateCommand, aRow, aColumns.ToArray());
                return _Interface.ExecuteNonQuery(_UpdateCommand) > 0;
            }
        }
    }
}
