/*
 * Implements IUpdateCommand by returning a new list of three strings from StringLookup.StringTable
 * in a fixed order, without reading the key argument.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.Text;
using Editor.BLL.UpdateDB.Command;
using Editor.Domain.Common;
using System.Runtime.CompilerServices;

namespace UpdateCommandsMisc
{
      class UpdateCommandTwo : IUpdateCommand
      {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public List<string> GetCommand(DBKey key)
            {
                  try
                  {
                        return new List<String>() { StringLookup.StringTable.Get(0x5A2C), StringLookup.StringTable.Get(0x5ACA), StringLookup.StringTable.Get(0x5B36) };
                  }
                  catch (Exception e)
                  {
                        // Unlike UpdateCommandOne, only the exception is logged, with no message
                        // text; callers still get null and must check for it.
                        LogContext.GetLogger().Print.Error(e);
                        return null;
                  }
            }
      }
}
