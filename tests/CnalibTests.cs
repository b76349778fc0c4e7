using System.Threading;
using Telririx.Common.CnaClassLibrary;
using Xunit;

namespace Telririx.Tests
{
    public class CnalibTests
    {
        internal static Cnalib StartCna(int cameras = 4)
        {
            Cnalib cna = new Cnalib(cameras);
            Assert.True(cna.InitCna(1, CnsConnectionSetting.CNS_MCS, CnsConnectionSetting.CNS_PASSIVE,
                CnsConnectionSetting.CNS_MASTER, string.Empty, string.Empty, 1, string.Empty));
            return cna;
        }

        [Fact]
        public void SentValueReturnsToTheSelectedCamerasCnaValue()
        {
            Cnalib cna = StartCna();
            Assert.True(cna.SendCamselCom(2));
            Assert.Equal(2, cna.CameraNo.m_value);
            Assert.True(cna.CameraNo.m_valid);

            Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_ABS, 25));
            Assert.True(cna.CnaValueArray[2].BlackMaster.m_valid);
            Assert.Equal(25, cna.CnaValueArray[2].BlackMaster.m_value);
            Assert.False(cna.CnaValueArray[1].BlackMaster.m_valid);

            // 増減指定は保持値に加算される
            Assert.True(cna.SendBlackMasterCom(AddressModifier.NONE, CommandModifier.CM_REL, -5));
            Assert.Equal(20, cna.CnaValueArray[2].BlackMaster.m_value);
        }
    }
}
