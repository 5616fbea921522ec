/*
 * Declares the report counterpart of the short-guide record, with no members beyond its base
 * class.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Pro.Common;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    public  class MShortGuidesRpt : JW_ShortGuidesRpt
    {
    }
}
