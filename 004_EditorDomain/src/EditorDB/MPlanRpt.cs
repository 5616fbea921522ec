/*
 * Declares MPlanRpt, a subclass of JW_PlanRpt that adds only an empty public parameterless
 * constructor.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;

namespace Editor.Domain.EditorDB
{
    public class MPlanRpt : JW_PlanRpt
    {
        public MPlanRpt()
        {

        }


    }
}
