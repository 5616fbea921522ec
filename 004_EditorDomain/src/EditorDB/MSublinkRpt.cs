/*
 * Declares MSublinkRpt, a subclass of JW_SublinkRpt that adds only an empty public parameterless
 * constructor.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Pro.Common;
using Editor.Domain.Error;

namespace Editor.Domain.EditorDB
{
    public class MSublinkRpt : JW_SublinkRpt
    {
        public MSublinkRpt() { }
    }
}
