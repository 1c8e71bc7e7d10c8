// Stand-in for the BMS board (not the real device): wire helpers shared by the stand-in —
// check(), CRC-16/MODBUS, the YD/T 1363 sum, hex and logging.
using System;
using System.Linq;

namespace BmsStandIn
{
    static class Wire
    {
        /// <summary>XOR of the bytes XOR the low byte of their sum.</summary>
        public static byte Check(byte[] b, int len)
        {
            int x = 0, s = 0;
            for (int i = 0; i < len; i++) { x ^= b[i]; s += b[i]; }
            return (byte)((x ^ s) & 0xFF);
        }

        /// <summary>A binary frame: head A cmd L data chk 0D.</summary>
        public static byte[] Frame(byte head, byte addr, byte cmd, params byte[] data)
        {
            var f = new byte[data.Length + 6];
            f[0] = head; f[1] = addr; f[2] = cmd; f[3] = (byte)data.Length;
            Array.Copy(data, 0, f, 4, data.Length);
            f[f.Length - 2] = Check(f, f.Length - 2);
            f[f.Length - 1] = 0x0D;
            return f;
        }

        /// <summary>CRC-16/MODBUS (poly 0xA001 reflected, init 0xFFFF, no final XOR).</summary>
        public static int Crc16(byte[] b, int offset, int count)
        {
            int crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= b[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }

        /// <summary>0x10000 − (sum of the ASCII chars) & 0xFFFF.</summary>
        public static int AsciiSum(string s) => (0x10000 - (s.Sum(c => (int)c) & 0xFFFF)) & 0xFFFF;

        public static byte[] Be16(int v) => new[] { (byte)(v >> 8), (byte)v };

        public static int Be16(byte[] b, int at) => b[at] << 8 | b[at + 1];

        public static string Hex(byte[] b) => BitConverter.ToString(b).Replace('-', ' ');
    }

    /// <summary>stdout log, one flushed line at a time (tests read it).</summary>
    static class Log
    {
        static readonly object Gate = new object();

        public static void Line(string s)
        {
            lock (Gate)
            {
                try { Console.Out.WriteLine(s); Console.Out.Flush(); }
                catch (Exception) { /* stdout gone: keep serving */ }
            }
        }

        public static void Bytes(string tag, byte[] b) => Line(tag + " " + Wire.Hex(b));

        public static void Note(string s) => Line("# " + s);
    }
}
