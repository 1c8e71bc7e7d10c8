// Stand-in for the BMS board (not the real device): the board's end of the serial line — reads the
// pty, cuts frames (Board.Delimit), logs RX/TX, writes each reply in one write, sends the boot banner.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

namespace BmsStandIn
{
    sealed class Link
    {
        readonly int fd;
        readonly UnixStream io;
        readonly Board board;
        readonly object writeGate = new object();
        readonly List<byte> pending = new List<byte>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        long lastRx;
        volatile bool bannerOn;

        /// <summary>"silent": read and log, answer nothing.</summary>
        public volatile bool Silent;

        /// <summary>"short N": the next reply is cut to its first N bytes.</summary>
        public volatile int Cut;

        public Link(int fd, Board board)
        {
            this.fd = fd;
            this.board = board;
            io = new UnixStream(fd, true);
        }

        /// <summary>Serve until <paramref name="stop"/> says so.</summary>
        public void Serve(Func<bool> stop)
        {
            var poll = new[] { new Pollfd { fd = fd, events = PollEvents.POLLIN } };
            var chunk = new byte[8192];
            while (!stop())
            {
                int ready = Syscall.poll(poll, pending.Count > 0 ? 2 : 200);
                if (ready > 0 && (poll[0].revents & PollEvents.POLLIN) != 0)
                {
                    int n;
                    try { n = io.Read(chunk, 0, chunk.Length); }
                    catch (Exception e) { Log.Note("read: " + e.Message); Thread.Sleep(50); continue; }
                    if (n > 0)
                    {
                        bannerOn = false;                       // the first byte of any frame ends the banner
                        lastRx = clock.ElapsedMilliseconds;
                        for (int i = 0; i < n; i++) pending.Add(chunk[i]);
                    }
                }
                else if (ready > 0) Thread.Sleep(20);           // HUP/ERR: nobody on the line yet
                lock (board)
                {
                    Drain();
                    board.Tick();
                }
            }
        }

        void Drain()
        {
            while (pending.Count > 0)
            {
                int len = board.Delimit(pending, clock.ElapsedMilliseconds - lastRx, out Kind kind);
                if (len == 0) return;
                if (len < 0)
                {
                    Log.Bytes("DROP", pending.ToArray());
                    pending.Clear();
                    return;
                }
                byte[] frame = pending.GetRange(0, len).ToArray();
                pending.RemoveRange(0, len);
                Log.Bytes("RX", frame);
                if (Silent) continue;
                byte[] reply = board.Handle(kind, frame);
                if (reply != null && Cut > 0) { Array.Resize(ref reply, Math.Min(Cut, reply.Length)); Cut = 0; }
                if (reply != null) Send(reply, "TX");
            }
        }

        bool Send(byte[] b, string tag)
        {
            lock (writeGate)
            {
                try { io.Write(b, 0, b.Length); }
                catch (Exception e) { Log.Note("write: " + e.Message); return false; }
            }
            if (tag != null) Log.Bytes(tag, b);
            return true;
        }

        /// <summary>"App jumps to boot": 5E A 3C every ~20 ms until the first byte of any frame.</summary>
        public void Banner()
        {
            lock (board)
            {
                if (board.AfterHandshake) { Log.Note("banner not sent: bootloader is past the handshake"); return; }
                board.EnterBoot("banner");
            }
            if (bannerOn) return;
            bannerOn = true;
            var frame = new[] { (byte)0x5E, board.Addr, (byte)0x3C };
            new Thread(() =>
            {
                int sent = 0;
                while (bannerOn && !Silent)
                {
                    lock (writeGate)
                    {
                        if (!bannerOn) break;
                        Send(frame, sent == 0 ? "TX" : null);
                    }
                    sent++;
                    Thread.Sleep(20);
                }
                bannerOn = false;
                Log.Note($"banner stopped after {sent} sends");
            }) { IsBackground = true, Name = "banner" }.Start();
        }
    }
}
