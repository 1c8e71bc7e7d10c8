// Stand-in for the BMS board (not the real device): frame delimiting and the
// bootloader — reset, handshake, unlock, 1 KB data frames with CRC, image reassembly.
using System;
using System.Collections.Generic;

namespace BmsStandIn
{
    sealed partial class Board
    {
        public const int IdleMs = 20;          // line idle that ends a partial frame or garbage
        const int UnlockIdleMs = 10;           // a 3-byte burst after a handshake is the unlock
        const int DataAbortMs = 60;            // a partial data frame this old: transfer abandoned
        const int BootTimeoutMs = 10000;       // bootloader with no boot traffic this long jumps back to the app

        // settings from control commands
        public bool NewBoot = true;            // handshake reply 3D (new boot, CRC) or 3E (old boot)
        public int RejectFrame = -1;           // data frame number answered 31 once
        public bool BadSum;                    // next ASCII reply gets a wrong checksum

        bool newBootActive;                    // decided at the handshake
        int frames, k;                         // T and the next frame number
        byte[] image = new byte[0], lastImage;
        DateTime lastBootFrame;

        int DataFrameSize => newBootActive ? 1028 : 1026;

        /// <summary>
        /// Length of the frame at the head of <paramref name="b"/>; 0 = wait for more bytes,
        /// −1 = drop the buffer (garbage, or a partial frame after the line went idle).
        /// </summary>
        public int Delimit(List<byte> b, long idleMs, out Kind kind)
        {
            kind = Kind.Std;
            int n = b.Count;
            if (Mode == Mode.Data)
            {
                if (b[0] == 0x5E)
                {
                    if (n >= DataFrameSize) { kind = Kind.Data; return DataFrameSize; }
                    if (idleMs < DataAbortMs) return 0;
                }
                Log.Note($"bootloader: transfer abandoned at frame {k} of {frames}");
                Mode = Mode.Boot;                                     // re-read the bytes as ordinary frames
            }
            if (Mode == Mode.AwaitUnlock && n == 3 && b[0] == 0x5E)
            {
                if (idleMs < UnlockIdleMs) return 0;
                kind = Kind.Unlock;
                return 3;
            }
            int Wait() => idleMs >= IdleMs ? -1 : 0;
            if (b[0] == 0x5E)
            {
                if (n < 5) return Wait();
                if (b[2] == 0x78 && b[3] == 0x79 && b[4] == 0x7A) { kind = Kind.Handshake; return 5; }
                int len = b[2] == 0xDC && (b[4] == 0x01 || b[4] == 0x03) ? b[3] + 7 : b[3] + 6;
                return n >= len ? len : Wait();
            }
            if (b[0] == 0x7E)
            {
                if (n < 4) return Wait();
                if (b[2] == 0x72) { kind = Kind.Reset; return n >= 8 ? 8 : Wait(); }
                if (b[2] == 0x60) return n >= b[3] + 6 ? b[3] + 6 : Wait();
                if (b[1] == '2' && b[2] == '0')
                {
                    kind = Kind.Ascii;
                    int end = b.IndexOf(0x0D);
                    return end >= 0 ? end + 1 : n > 1024 ? -1 : Wait();
                }
            }
            return Wait();
        }

        byte[] BootFrame(Kind kind, byte[] f)
        {
            if (f[1] != Addr) return Ignore("not my address");
            switch (kind)
            {
                case Kind.Reset:
                    if (f[3] != 'e' || f[4] != 's' || f[5] != 'e' || f[6] != 't' || f[7] != 0x0D) return Ignore("unknown frame");
                    EnterBoot("reset");
                    return Boot(0x3C);

                case Kind.Handshake:                                  // accepted in any mode
                    Mode = Mode.AwaitUnlock;
                    newBootActive = NewBoot;
                    lastBootFrame = DateTime.Now;
                    Log.Note("bootloader: handshake, " + (newBootActive ? "new boot (CRC)" : "old boot"));
                    return Boot(newBootActive ? (byte)0x3D : (byte)0x3E);

                case Kind.Unlock:
                    frames = Math.Max(0, newBootActive ? f[2] : f[2] - 100);
                    k = 0;
                    image = new byte[frames * 1024];
                    Mode = Mode.Data;
                    lastBootFrame = DateTime.Now;
                    Log.Note($"bootloader: unlock, {frames} frames of 1024 B");
                    return Boot(0x30);

                default:
                    return DataFrame(f);
            }
        }

        /// <summary>Check the CRC, store the KB, answer 30 / 31 / 32 (last frame).</summary>
        byte[] DataFrame(byte[] f)
        {
            lastBootFrame = DateTime.Now;
            if (newBootActive && Wire.Crc16(f, 2, 1024) != Wire.Be16(f, 1026))
            {
                Log.Note($"bootloader: frame {k} bad CRC");
                return Boot(0x31);
            }
            if (k == RejectFrame)
            {
                RejectFrame = -1;
                Log.Note($"bootloader: frame {k} rejected (control command)");
                return Boot(0x31);
            }
            if (k < frames) Array.Copy(f, 2, image, k * 1024, 1024);
            k++;
            if (k < frames) return Boot(0x30);
            lastImage = image;
            Mode = Mode.App;
            Log.Note($"bootloader: image complete, {frames} frames, {image.Length} B");
            return Boot(0x32);
        }

        byte[] Boot(byte code) => new[] { (byte)0x5E, Addr, code };

        /// <summary>Reset frame or the "app jumps to boot" banner.</summary>
        public void EnterBoot(string why)
        {
            Mode = Mode.Boot;
            lastBootFrame = DateTime.Now;
            Log.Note("bootloader: entered (" + why + ")");
        }

        /// <summary>Called from the serve loop: a bootloader left alone jumps back to the application.</summary>
        public void Tick()
        {
            if (Mode != Mode.App && (DateTime.Now - lastBootFrame).TotalMilliseconds > BootTimeoutMs)
                LeaveBoot("timed out");
        }

        public void LeaveBoot(string why)
        {
            if (Mode == Mode.App) return;
            Mode = Mode.App;
            Log.Note($"bootloader: back to the application ({why})");
        }

        /// <summary>The last completed image (T·1024 B), else what has arrived of the current transfer.</summary>
        public byte[] Image()
        {
            if (lastImage != null) return lastImage;
            var part = new byte[Math.Min(k, frames) * 1024];
            Array.Copy(image, part, part.Length);
            return part;
        }

        public bool AfterHandshake => Mode == Mode.AwaitUnlock || Mode == Mode.Data;
    }
}
