/*
 * Checks the AxrfDllInterface wrappers without any measurement running: the AutoCal connection
 * rule, the shift of AutoCal status codes, the refusal of channel numbers above 31 before the
 * driver is reached, and that every platform-invoke import in the assembly binds to its library.
 */
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AxrfDllInterface;
using Xunit;

namespace PelneLia.Tests
{
    public class AxrfDllInterfaceTests
    {
        [Theory]
        [InlineData(1, 0, true)]
        [InlineData(0, 1, true)]
        [InlineData(9, 10, true)]
        [InlineData(1, 3, false)]
        [InlineData(0, 2, false)]
        [InlineData(0xFFFF, 0, false)]
        [InlineData(1, 0xFFFF, false)]
        public void ValidConnectionJoinsOneChannelFromEachGroup(int source, int destination, bool valid)
        {
            // The true rows pair channels one apart in either order; pairs two apart, and 0xFFFF
            // on either side, are refused.
            Assert.Equal(valid, AutoCal.ValidConnection((ushort)source, (ushort)destination));
        }

        [Fact]
        public void AclStatusIsShiftedIntoTheAutoCalRange()
        {
            Assert.True(AutoCal.ConvertAclStatus(0).Success);
            AxrfDllStatus status = AutoCal.ConvertAclStatus(-3);
            Assert.False(status.Success);
            Assert.Equal(AxrfDllStatus.ErrorCode.afAXRF_eAclNoPowerMeterComms, status.Status);
        }

        [Fact]
        public void ChannelAbove31IsRefusedBeforeTheDriverIsCalled()
        {
            Assert.Equal(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError, AxrfDll.Isolate(32).Status);
            Assert.Equal(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError, AxrfDll.SetScalarSource(40, 0, 1e9).Status);
            double result = 0;
            Assert.Equal(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError, AutoCal.CorrectResult(32, 1e9, ref result).Status);
        }

        [Fact]
        public void EveryDriverImportResolves()
        {
            var imports = typeof(AxrfDll).Assembly.GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(m => m.GetCustomAttributes(typeof(DllImportAttribute), false).Any())
                .ToList();
            // The count pins the number of declared imports, so adding or removing one means
            // changing this number.
            Assert.Equal(73, imports.Count);
            foreach (MethodInfo import in imports)
            {
                // Marshal.Prelink loads the library and resolves the entry point now, throwing if
                // either is missing, instead of waiting for the first call.
                Marshal.Prelink(import);
            }
        }
    }
}
