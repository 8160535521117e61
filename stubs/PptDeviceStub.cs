/*
 * Stand-in for the PTT device's HID stream, used by the tests only; it is not the device. It keeps
 * the last value written for each command and answers each read request (command | 0x80) with one
 * report: report ID 0, the plain command, its value, the rest 0, as long as the request.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CALROZA.Stubs
{
    public class PptDeviceStub : Stream
    {
        private readonly Dictionary<byte, byte> values = new Dictionary<byte, byte>();
        private readonly Queue<byte[]> answers = new Queue<byte[]>();

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte command = buffer[offset + 1];
            if ((command & 0x80) == 0)
            {
                values[command] = buffer[offset + 2];
                return;
            }
            // 讀取請求: 回報指令本身與目前的值
            byte[] answer = new byte[count];
            answer[1] = (byte)(command & 0x7F);
            byte value;
            values.TryGetValue(answer[1], out value);
            answer[2] = value;
            answers.Enqueue(answer);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (answers.Count == 0) return 0;
            byte[] answer = answers.Dequeue();
            int length = Math.Min(count, answer.Length);
            Array.Copy(answer, 0, buffer, offset, length);
            return length;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanWrite { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
