// Stand-in for the BMS board (not the real device): the board's state and its
// answers to the application frames. Boot frames: Board.Boot.cs;
// ASCII YD/T 1363 frames: Board.Ascii.cs. Every reply is built here from state, chk computed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BmsStandIn
{
    /// <summary>App = normal firmware; the others are the bootloader's steps.</summary>
    enum Mode { App, Boot, AwaitUnlock, Data }

    /// <summary>What was delimited at the head of the input.</summary>
    enum Kind { Std, Ascii, Reset, Handshake, Unlock, Data }

    sealed partial class Board
    {
        public byte Addr = 1;
        public Mode Mode = Mode.App;

        // ---- state (raw wire values) -------------------------------------------------------
        readonly string version = "BMS-16S-V1.0";
        TimeSpan clockOffset;                                   // board clock − host clock

        /// <summary>Short 16-bit values, keyed by store name.</summary>
        readonly Dictionary<string, int> word = new Dictionary<string, int>
        {
            ["EE"] = 100, ["EFc"] = 1000, ["F1"] = 55, ["F3"] = 65, ["lock"] = 0,
            ["F7"] = 0x0001, ["F9"] = 0x0008, ["alarm"] = 0x0001, ["chgc"] = 1000,
        };

        /// <summary>Short read (L=0) → store; short write (L=2) → store. Stores without a reader are only logged.</summary>
        static readonly Dictionary<byte, string> ShortRead = new Dictionary<byte, string>
        {
            [0xED] = "EE", [0x5E] = "EE", [0xEF] = "EFc", [0xF1] = "F1", [0xF3] = "F3",
            [0xFD] = "lock", [0xF7] = "F7", [0xF9] = "F9", [0x62] = "alarm", [0xFE] = "chgc",
        };
        static readonly Dictionary<byte, string> ShortWrite = new Dictionary<byte, string>
        {
            [0xEE] = "EE", [0xF0] = "EFc", [0xF2] = "F1", [0xF4] = "F3", [0xFC] = "lock",
            [0xF8] = "F7", [0xFA] = "F9", [0x63] = "alarm", [0xFF] = "chgc",
            [0xEF] = "poll", [0xFB] = "unlock", [0xC9] = "fullcap", [0xCA] = "remain", [0x92] = "cells",
        };

        /// <summary>REG[RR], 4 bytes, shared by every FF/FE register frame.</summary>
        readonly Dictionary<byte, byte[]> reg = new Dictionary<byte, byte[]>
        {
            [0x01] = new byte[] { 0xC0, 0xA8, 0x01, 0x64 }, [0x02] = Reg(0x1F90),
            [0x04] = Reg(180), [0x05] = Reg(90), [0x07] = Reg(0),
            [0x08] = Reg(180), [0x09] = Reg(90), [0x0A] = Reg(180),
            [0x0B] = Reg(8), [0x0C] = Reg(100), [0x10] = Reg(0), [0x11] = Reg(0),
        };
        static byte[] Reg(int v) => new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        /// <summary>DB items: odd item writes, item+1 reads. Unlisted items read 0.</summary>
        readonly Dictionary<byte, int> db = new Dictionary<byte, int> { [0x14] = 10, [0x2C] = 0, [0x12] = 20 << 8 | 95, [0x32] = 1 };

        /// <summary>D0 storage codes: write code = read code + 1; 19 = record count, 1F deletes.</summary>
        readonly Dictionary<byte, int> d0 = new Dictionary<byte, int> { [0xE0] = 10, [0x10] = 60 };
        uint records = 100;

        /// <summary>D5 sub-commands: write sub → read sub.</summary>
        readonly Dictionary<byte, int> d5 = new Dictionary<byte, int> { [0x04] = 0xFFFF, [0x05] = 0xFFFF, [0x0A] = 0x0000 };
        static readonly Dictionary<byte, byte> D5Write = new Dictionary<byte, byte> { [0x01] = 0x04, [0x02] = 0x05, [0x09] = 0x0A };

        byte[] sn = Encoding.ASCII.GetBytes("SN0123456789");
        byte[] model = Encoding.ASCII.GetBytes("BAT-48V100AH");

        /// <summary>D6 calibration points: SLOT → mV. Written, never read.</summary>
        readonly Dictionary<byte, int> calib = new Dictionary<byte, int>();

        public void SetClock(DateTime boardTime) => clockOffset = boardTime - DateTime.Now;

        // ---- dispatch ------------------------------------------------------------------------

        /// <summary>Answer one delimited frame; null = no reply.</summary>
        public byte[] Handle(Kind kind, byte[] f)
        {
            switch (kind)
            {
                case Kind.Reset: case Kind.Handshake: case Kind.Unlock: case Kind.Data:
                    return BootFrame(kind, f);
                case Kind.Ascii:
                    return Mode == Mode.App ? Ascii(f) : Ignore("bootloader: ASCII frame ignored");
            }
            if (f[1] != Addr) return Ignore("not my address");
            if (f[f.Length - 1] != 0x0D || f[f.Length - 2] != Wire.Check(f, f.Length - 2)) return Ignore("bad chk");
            if (Mode != Mode.App) return Ignore("bootloader: application frame ignored");
            return f[0] == 0x7E ? Handle7E(f) : Handle5E(f);
        }

        byte[] Handle5E(byte[] f)
        {
            byte cmd = f[2], len = f[3];
            switch ((cmd, len))
            {
                case (0x33, 0): return Reply(cmd, Encoding.ASCII.GetBytes(version));
                case (0x45, 0): return ClockRead();
                case (0x46, 6): return ClockSet(f);
                case (0xFF, 1): return RegRead(f[4]);
                case (0xFE, 5): return RegWrite(f);
                case (0xDB, 3): return Item(f[4], Wire.Be16(f, 5));
                case (0xD0, 1): case (0xD0, 3): return Storage(f[4], len == 3 ? Wire.Be16(f, 5) : (int?)null);
                case (0xD5, 3): return Sub(f[4], Wire.Be16(f, 5));
                case (0xDC, _): return SnModel(f);
                case (0xD6, 4): return Calibrate(f[4], Wire.Be16(f, 6));
                case (0xE2, 1): case (0xE3, 1):
                    Log.Note((cmd == 0xE2 ? "fan" : "heater") + (f[4] == 1 ? " on" : f[4] == 2 ? " off" : $" {f[4]:X2}"));
                    return Reply(cmd, 0x00);
            }
            if (len == 0 && ShortRead.TryGetValue(cmd, out var r))
                return Reply(cmd, 0x00, 0x00, (byte)(word[r] >> 8), (byte)word[r]);
            if (len == 2 && ShortWrite.TryGetValue(cmd, out var w))
            {
                word[w] = Wire.Be16(f, 4);
                Log.Note($"{w} = {word[w]}");
                return cmd == 0x92 ? null : Reply(cmd, 0x00);   // 0x92 set cell count: the board resets, no reply
            }
            return Ignore("unknown frame");
        }

        /// <summary>0x7E-headed ML5238 zero calibration.</summary>
        byte[] Handle7E(byte[] f)
        {
            if (f[2] != 0x60 || f[3] != 2) return Ignore("unknown frame");
            Log.Note("ML5238 current zero calibration");
            return Wire.Frame(0x7E, Addr, 0x60, 0x00);
        }

        byte[] Reply(byte cmd, params byte[] data) => Wire.Frame(0x5E, Addr, cmd, data);

        static byte[] Ignore(string why) { Log.Note("ignored: " + why); return null; }

        // ---- clock ---------------------------------------------------------------------------

        byte[] ClockRead()
        {
            var t = DateTime.Now + clockOffset;
            return Reply(0x45, (byte)(t.Year - 2000), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second);
        }

        byte[] ClockSet(byte[] f)
        {
            try
            {
                SetClock(new DateTime(2000 + f[4], f[5], f[6], f[7], f[8], f[9]));
                Log.Note($"clock set to {DateTime.Now + clockOffset:yyyy-MM-dd HH:mm:ss}");
                return Reply(0x46, 0x00);
            }
            catch (ArgumentOutOfRangeException) { return Reply(0x46, 0x01); }   // not a date: failure status
        }

        // ---- registers -----------------------------------------------------------------------

        byte[] RegRead(byte rr) =>
            Reply(0xFF, new[] { rr }.Concat(reg.TryGetValue(rr, out var v) ? v : Reg(rr * 100)).ToArray());

        byte[] RegWrite(byte[] f)
        {
            byte rr = f[4];
            reg[rr] = f.Skip(5).Take(4).ToArray();
            if (rr == 0x06) reg[0x0A] = Reg(180);               // Z-axis zero: Z coordinate reads 0
            Log.Note($"REG[{rr:X2}] = {Wire.Hex(reg[rr])}");
            return Reply(0xFE, 0x00);
        }

        // ---- DB items, D0 codes, D5 subs ---------------------------------------------------

        byte[] Item(byte item, int v)
        {
            if ((item & 1) == 0)
                return Reply(0xDB, 0x00, item, (byte)(Get(db, item) >> 8), (byte)Get(db, item));
            db[(byte)(item + 1)] = v;
            Log.Note($"DB[{item + 1:X2}] = {v}");
            return Reply(0xDB, 0x00, item);
        }

        byte[] Storage(byte code, int? v)
        {
            if (v == null)
            {
                if (code == 0x1F) { records = 0; Log.Note("history deleted"); return Reply(0xD0, 0x00, code); }
                if (code == 0x19) return Reply(0xD0, 0x00, code, (byte)(records >> 24), (byte)(records >> 16), (byte)(records >> 8), (byte)records);
                if (d0.TryGetValue(code, out int r)) return Reply(0xD0, 0x00, code, (byte)(r >> 8), (byte)r);
                return Ignore("unknown D0 code");
            }
            byte read = (byte)(code - 1);
            if (!d0.ContainsKey(read)) return Ignore("unknown D0 code");
            d0[read] = v.Value;
            Log.Note($"D0[{read:X2}] = {v}");
            return Reply(0xD0, 0x00, code);
        }

        byte[] Sub(byte sub, int v)
        {
            if (D5Write.TryGetValue(sub, out byte read))
            {
                d5[read] = v;
                Log.Note($"D5[{read:X2}] = {v:X4}");
                return Reply(0xD5, 0x00, sub);
            }
            if (d5.TryGetValue(sub, out int r)) return Reply(0xD5, 0x00, sub, (byte)(r >> 8), (byte)r);
            return Ignore("unknown D5 sub");
        }

        static int Get(Dictionary<byte, int> d, byte key) => d.TryGetValue(key, out int v) ? v : 0;

        // ---- DC SN / model ---------------------------------------------------------------------

        byte[] SnModel(byte[] f)
        {
            byte len = f[3], sub = f[4];
            if ((sub == 0x01 || sub == 0x03) && len >= 1)
            {
                var text = f.Skip(5).Take(len - 1).ToArray();    // between SUB and the closing 5E
                if (sub == 0x01) sn = text; else model = text;
                Log.Note((sub == 0x01 ? "SN = " : "model = ") + Encoding.ASCII.GetString(text));
                return Reply(0xDC, 0x00, sub);
            }
            if (sub == 0x06 && len == 3)
            {
                // 00 06, SN zone 30 B, model zone 21 B; each text ends in 5E, rest 00. A long SN runs on into the model zone.
                var data = new byte[53];
                data[1] = 0x06;
                Put(data, 36 - 4, model, 20);
                Put(data, 6 - 4, sn, 50);
                return Reply(0xDC, data);
            }
            return Ignore("unknown DC sub");
        }

        static void Put(byte[] dst, int at, byte[] text, int max)
        {
            int n = Math.Min(text.Length, max);
            Array.Copy(text, 0, dst, at, n);
            dst[at + n] = 0x5E;
        }

        // ---- cell calibration ------------------------------------------------------------------

        byte[] Calibrate(byte slot, int mv)
        {
            calib[slot] = mv;
            Log.Note($"calibration slot {slot:X2} (cell {(slot + 1) / 2} {(slot % 2 == 1 ? "A" : "B")}) = {mv} mV");
            return Reply(0xD6, 0x00);
        }
    }
}
