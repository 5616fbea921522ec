/*
 * Implements IUpdateCommand by returning a new list of three strings looked up from
 * StringLookup.StringTable in a fixed order; the key argument is never read.
 */
using App.Logging;
using Editor.BLL.UpdateDB.Command;
using Editor.Domain.Common;
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

namespace UpdateCommandsMisc
{
      class UpdateCommandOne : IUpdateCommand
      {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public List<String> GetCommand(DBKey key)
            {
                  // If any lookup throws, the exception is logged with a message from the same
                  // table, and the caller gets null instead of a list.
                  try
                  {
                        return new List<String>() { StringLookup.StringTable.Get(0x15C4), StringLookup.StringTable.Get(0x16B4), StringLookup.StringTable.Get(0x1724) };
                  }
                  catch (Exception e)
                  {
                        LogContext.GetLogger().Print.Error(StringLookup.StringTable.Get(0x17AC), e);
                        return null;
                  }
            }
      }
}
