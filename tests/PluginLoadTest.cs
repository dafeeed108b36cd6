/*
 * Checks that the host's factory reaches the plug-in's activity through the plug-in's creator. It
 * checks the activity's name and its two panel commands in order, and checks that a name no
 * creator lists yields null.
 */
using System.Linq;
using NovelGeneralFactoryNS;
using ParathyroidSubtractionDataSelector;
using Xunit;

namespace ParathyroidSubtractionDataSelectorTests
{
    public class PluginLoadTest
    {
        [Fact]
        public void HostCreatesActivityThroughPluginCreator()
        {
            // The factory is one shared instance, so each run of this test adds another creator,
            // and a lookup uses the first creator that lists the name.
            NovelGeneralFactory.Instance().AddCreator(new DllMain().CreateGFCreator());

            ParathyroidSubtractionDataSelectorActivity pActivity = NovelGeneralFactory.Instance().CreateObject("ParathyroidSubtractionDataSelectorActivity") as ParathyroidSubtractionDataSelectorActivity;

            Assert.NotNull(pActivity);
            Assert.Equal("ParathyroidSubtractionDataSelectorActivity", pActivity.ActivityName);
            Assert.Equal(new[] { "Open1stDicomFile", "Open2ndDicomFile" }, pActivity.CustomPanelCommands.Select(pCommand => pCommand.CommandID));
            Assert.Null(NovelGeneralFactory.Instance().CreateObject("NoSuchActivity"));
        }
    }
}
