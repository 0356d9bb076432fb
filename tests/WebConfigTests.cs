/*
 * Checks how WebConfig edits appSettings entries in an XmlDocument built in memory.
 */
using System.Xml;
using Garrirel.Tustena.Setup;
using Xunit;

namespace GarrirelTustena.Tests
{
    public class WebConfigTests
    {
        [Fact]
        public void AddAppSettingReplacesOrAddsAndRemoveAppSettingRemoves()
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<configuration><appSettings><add key=\"SetupDate\" value=\"old\" /></appSettings></configuration>");
            WebConfig config = new WebConfig();
            // An existing key has its value replaced in place, a new key is appended at the end,
            // and RemoveAppSetting then drops only the matching entry.
            config.AddAppSetting(xml, "SetupDate", "new");
            config.AddAppSetting(xml, "ConfigVersion", "1");
            Assert.Equal("<appSettings><add key=\"SetupDate\" value=\"new\" /><add key=\"ConfigVersion\" value=\"1\" /></appSettings>",
                xml.DocumentElement.InnerXml);
            config.RemoveAppSetting(xml, "SetupDate");
            Assert.Equal("<appSettings><add key=\"ConfigVersion\" value=\"1\" /></appSettings>", xml.DocumentElement.InnerXml);
        }
    }
}
