/*
 * Pairs a numeric source ID with an IosAppLibItem in one settable object; nothing checks that the
 * two match.
 */
using Privonex.shenmaapi.Model;

namespace Editor.Domain.Common
{
    public class MIosAuto
    {
        public long AppSourceID { get; set; }

        public IosAppLibItem App { get; set; }
    }
}
