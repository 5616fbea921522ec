/*
 * Contract that maps a database key to a list of command strings.
 */
using Report.Model.Common;
using Editor.Domain.Common;
using System.Collections.Generic;

namespace Report.Bll.UpdateDB
{
    public interface IUpdateCommand
    {
        List<string> GetCommand(DBKey aKey);
    }
}
