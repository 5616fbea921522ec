using Editor.BLL.Report;
using Editor.Domain.Config;
using Xunit;

namespace Tests.Editor
{
    public class ConversionSwitchTests
    {
        [Fact]
        public void ConversionSwitchIsTurnedOffWhenThePermissionIsRefused()
        {
            // the maker's tracking report service (stand-in) refuses the permission, as it does for
            // every account: after its three tries the switch is off, even if it was on
            EditorConfig.IsConv = true;
            BConvertReport.IsConv(30001);
            Assert.False(EditorConfig.IsConv);
        }
    }
}
