// Stand-in for the BMS board (not the real device): ASCII-hex YD/T 1363 frames.
// Request ~ 20 ADR CID1 CID2 LENGTH INFO CHKSUM \r; reply ~ 20 ADR CID1 00 LENGTH INFO CHKSUM \r.
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BmsStandIn
{
    sealed partial class Board
    {
        /// <summary>Barcode fields read by 4A51/0000 (first five) and 5251/0000 (all six); no writer.</summary>
        readonly string[] barcodes = { "BC0001", "01", "PK0001", "02", "03", "CB0001" };
        static readonly int[] BarcodeWidths = { 20, 2, 20, 2, 2, 19 };

        byte[] Ascii(byte[] f)
        {
            string s = Encoding.ASCII.GetString(f, 1, f.Length - 2);     // between '~' and '\r'
            if (s.Length < 16) return Ignore("short ASCII frame");
            string body = s.Substring(0, s.Length - 4);
            if (!int.TryParse(s.Substring(s.Length - 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out int sum)
                || sum != Wire.AsciiSum(body))
                return Ignore("bad ASCII checksum");
            if (!byte.TryParse(body.Substring(2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out byte adr) || adr != Addr)
                return Ignore("not my address");

            string cid = body.Substring(4, 4).ToUpperInvariant(), lengthInfo = body.Substring(8).ToUpperInvariant();
            byte[] info;
            switch (cid + "/" + lengthInfo)
            {
                case "4A51/0000": info = Fields(5); break;
                case "5251/0000": info = Fields(6); break;
                case "4A51/E00205": info = Pad(sn, 30); break;                 // SN as written by DC/01
                default: return Ignore("unknown ASCII frame");
            }

            string hex = string.Concat(info.Select(b => b.ToString("X2")));
            int lenid = hex.Length & 0xFFF;
            int lchk = -((lenid >> 8) + (lenid >> 4 & 0xF) + (lenid & 0xF)) & 0xF;
            string reply = $"20{Addr:X2}{cid.Substring(0, 2)}00{lchk:X}{lenid:X3}{hex}";
            int chk = Wire.AsciiSum(reply);
            if (BadSum)
            {
                chk = (chk + 1) & 0xFFFF;
                BadSum = false;
                Log.Note("ASCII reply sent with a wrong checksum (control command)");
            }
            return Encoding.ASCII.GetBytes($"~{reply}{chk:X4}\r");
        }

        byte[] Fields(int count) =>
            Enumerable.Range(0, count).SelectMany(i => Pad(Encoding.ASCII.GetBytes(barcodes[i]), BarcodeWidths[i])).ToArray();

        static byte[] Pad(byte[] text, int width)
        {
            var b = new byte[width];
            Array.Copy(text, b, Math.Min(text.Length, width));
            return b;
        }
    }
}
