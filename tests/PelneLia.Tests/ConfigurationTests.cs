using System.Linq;
using Xunit;

namespace PelneLia.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void InitialisedConfigurationComesBackAfterRestart()
        {
            Configuration first = SimulatedSystem.Initialise(Configuration.SystemType.AXRF2);
            ConfiguredChassis saved = first.GetConfiguredChassis(0);

            // A new start: the hardware is scanned and the saved configuration read.
            var configuration = new Configuration();
            configuration.CheckPresentHardware();
            ConfiguredChassis chassis = configuration.GetConfiguredChassis(0);

            Assert.Equal(Configuration.SystemType.AXRF2, configuration.Type);
            Assert.Equal(saved.PrimarySource.Component.Main.Slot, chassis.PrimarySource.Component.Main.Slot);
            Assert.Equal(ConfiguredChassis.SignalComponent.ExternalClock.Reference, chassis.PrimarySource.Clock);
            Assert.True(configuration.HasValidConfiguration, string.Join("; ", chassis.ValidationErrors));
        }
    }
}
