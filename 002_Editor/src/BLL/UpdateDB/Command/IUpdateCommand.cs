/*
 * Contract for objects that turn a DBKey into a list of command strings.
 */
using System.Collections.Generic;
using Editor.Domain.Common;

namespace Editor.BLL.UpdateDB.Command;

public interface IUpdateCommand
{
    List<string> GetCommand(DBKey aKey);
}
