using AddinExpress.MSO;
using Newtonsoft.Json.Linq;
using SybeNix.Addin;
using SybeNix.Addin.Ribbon;
using SybeNix.Event.Events;
using SybeNix.Module.Enum;
using Xunit;

namespace SybeNix.Tests
{
    public class AddinTests
    {
        [Fact]
        public void StartUpInPowerPointConnectsTheCompanion()
        {
            // PowerPointHost is shared by the whole run; the add-in module and AppEnv must agree
            // that the host is PowerPoint.
            Assert.Equal(ADXOfficeHostApp.ohaPowerPoint, PowerPointHost.Module.HostType);
            Assert.Equal(OfficeHostEnum.POWERPOINT, AppEnv.HostType);
            PowerPointHost.WaitForEvent(EventIds.EEventConnected);
            // The loading-time event is awaited only after the connection event, so it is read
            // from a connected companion.
            JObject loading = PowerPointHost.WaitForEvent(EventIds.EEventLoadingTime);
            Assert.Equal("powerpoint.exe", (string)loading["Data"]["processName"]);
        }

        [Fact]
        public void WordHostStartsAndItsLoginClickReachesTheCompanion()
        {
            // This Word process belongs to this test only, and the using block ends it.
            using (OfficeHostProcess word = new OfficeHostProcess("word"))
            {
                word.WaitForEvent(EventIds.EEventConnected);
                word.Command("click Ribbon_Word_Login");
                // Other ribbon actions may arrive first, so only the click on Ribbon_Word_Login is
                // awaited.
                JObject click = word.WaitForEvent(EventIds.EEventOnRibbonActionCommon, e => (string)e["Data"]["RibbonName"] == "Ribbon_Word_Login");
                Assert.Equal(RibbonIds.NameToId("Ribbon_Word_Login"), (uint)click["Data"]["RibbonId"]);
            }
        }
    }
}
