using System.IO;
using System.Linq;
using Xunit;

namespace PelneLia.Tests
{
    /// <summary>
    /// A configuration on the simulated chassis, chosen and initialised as the Configuration tab
    /// does it.
    /// </summary>
    static class SimulatedSystem
    {
        public static Configuration Initialise(Configuration.SystemType type)
        {
            var configuration = new Configuration();
            configuration.CheckPresentHardware();
            configuration.Type = type;
            ConfiguredChassis chassis = configuration.SubsystemsForConfiguration(type).First();
            configuration.SetConfiguredChassis(0, chassis);
            chassis.PrimarySource = chassis.Sources.First(s => s.CanBePrimary);
            chassis.PrimarySource.Clock = ConfiguredChassis.SignalComponent.ExternalClock.Reference;
            if (type == Configuration.SystemType.AXRF4)
            {
                // The second source takes the terminated clock.
                chassis.SecondarySource = chassis.Sources.First(s => !s.CanBePrimary);
                chassis.SecondarySource.Clock = ConfiguredChassis.SignalComponent.ExternalClock.Terminated;
            }
            // The port modules go in order.
            for (ushort index = 0; index < chassis.RequiredPortModules; index++)
            {
                chassis.SetPortModule(index, chassis.PortModules[index]);
            }
            Assert.True(configuration.CheckStartStatus().Success, string.Join("; ", chassis.ValidationErrors));
            configuration.Start();
            Assert.True(configuration.IsInitialised);
            return configuration;
        }
    }
}
