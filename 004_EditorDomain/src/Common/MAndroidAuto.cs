/*
 * Pairs an AndroidAppLibItem with a ChannelPackage in one settable object that has no behavior of
 * its own.
 */
using Privonex.shenmaapi.Model;
namespace Editor.Domain.Common
{
    public class MAndroidAuto
    {
        public AndroidAppLibItem App { get; set; }

        public ChannelPackage Package { get; set; }
    }
}
