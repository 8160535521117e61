/*
 * Talks to the PTT device over its HID stream. Every command and every answer is one report:
 * byte 0 the report ID 0, byte 1 the command, byte 2 the value, the rest 0. A read is the command
 * with its high bit set and value 0; the device answers with the plain command and its value.
 * No WPF here, so the tests compile this file on Linux.
 */
using System.IO;

namespace CALROZA.Models
{
    public class PptDevice
    {
        public const byte SpeakerVolume = 0x01; // 0-5
        public const byte MicVolume = 0x02; // 0-15
        public const byte Mode = 0x03; // 1=開啟, 0=關閉
        public const byte Band = 0x04; // 1=Wide, 0=Narrow
        public const byte VolumeGroup = 0x05; // 0=Low, 1=Mid, 2=High
        public const byte ButtonType = 0x06; // 1=PTT, 0=Gamepad
        public const byte BeepTone = 0x07; // 1=開啟, 0=關閉
        private const byte ReadFlag = 0x80;

        private readonly Stream stream;
        private readonly int reportLength;

        public PptDevice(Stream stream, int reportLength)
        {
            this.stream = stream;
            this.reportLength = reportLength;
        }

        /// <summary>
        /// 發送一個設定指令
        /// </summary>
        public void Send(byte command, int value)
        {
            byte[] report = new byte[reportLength];
            report[1] = command;
            report[2] = (byte)value;
            stream.Write(report, 0, report.Length);
        }

        /// <summary>
        /// 讀取設備目前的值; the answer to another command gives -1
        /// </summary>
        public int Read(byte command)
        {
            Send((byte)(command | ReadFlag), 0);
            byte[] report = new byte[reportLength];
            stream.Read(report, 0, report.Length);
            if (report[1] != command) return -1;
            return report[2];
        }
    }
}
