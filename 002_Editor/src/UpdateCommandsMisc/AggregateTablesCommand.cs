/*
 * Provides an update command that returns three SQL statements in a fixed order. PlanAggDataHelper
 * and SummaryOnDayPlanUnitAggHelper build the statements, and the caller runs them against a
 * database.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using Editor.Domain.Common;
using Pro.Common;
using Editor.BLL.UpdateDB.Command;

namespace UpdateCommandsMisc
{
    class AggregateTablesCommand : IUpdateCommand
    {
        public List<string> GetCommand(DBKey db)
        {
            try
            {
                return new List<string>()
                {
                    PlanAggDataHelper.GetNegaKeywordCreateSql(),
                    SummaryOnDayPlanUnitAggHelper.GetDayPlanUnitCreateSql(),
                    SummaryOnDayPlanUnitAggHelper.GetIDXDayPlanUnitUUIDSql()
                };
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("擎天柱_150_负关键词创建失败", e);
            }
            // If any builder throws, the error is logged and null is returned rather than an empty
            // or partial list, so callers must check for null.
            return null;
        }
    }
}
