/*
 * Checks PptDevice against PptDeviceStub. A value sent for a command must read back unchanged, and
 * an answer already queued for another command must make Read return -1. Each test builds its own
 * stub, so no stored values or queued answers carry over between tests.
 */
using CALROZA.Models;
using CALROZA.Stubs;
using Xunit;

namespace CALROZA.Tests
{
    public class PptDeviceTests
    {
        [Theory]
        [InlineData(PptDevice.SpeakerVolume, 5)]
        [InlineData(PptDevice.MicVolume, 15)]
        [InlineData(PptDevice.Mode, 1)]
        [InlineData(PptDevice.Band, 1)]
        [InlineData(PptDevice.VolumeGroup, 2)]
        [InlineData(PptDevice.ButtonType, 1)]
        [InlineData(PptDevice.BeepTone, 1)]
        public void SentValueIsReadBack(byte command, int value)
        {
            // The stub answers with a report as long as the request, so any length of at least 3
            // works here.
            PptDevice device = new PptDevice(new PptDeviceStub(), 64);
            device.Send(command, value);
            Assert.Equal(value, device.Read(command));
        }

        [Fact]
        public void AnswerToAnotherCommandReadsAsMinusOne()
        {
            PptDeviceStub stub = new PptDeviceStub();
            PptDevice device = new PptDevice(stub, 64);
            device.Send(PptDevice.MicVolume, 7);
            // A speaker answer is already waiting, so the mic read gets it first
            stub.Write(new byte[] { 0, PptDevice.SpeakerVolume | 0x80, 0 }, 0, 3);
            Assert.Equal(-1, device.Read(PptDevice.MicVolume));
        }
    }
}
