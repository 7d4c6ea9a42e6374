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
    }
}
