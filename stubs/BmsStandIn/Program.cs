// Stand-in for the BMS board (not the real device). It answers the board's serial protocol
// on a pseudo-terminal pair made by a socat child, so the dalrimex program can
// be tested without the hardware.
//
//   mono BmsStandIn.exe /dev/ttyUSB90 [--addr 1] [--clock "2000-01-01 00:00:00"]
//
// The program opens /dev/ttyUSB90 (with LD_PRELOAD=serialshim.so under mono). stdout: "READY <path>",
// then "RX <hex>" / "TX <hex>" per frame, "# ..." notes, "OK <command>" per control command.
// stdin, one per line: quit | clock YYYY-MM-DD HH:MM:SS | silent | talk | short N | reject K | badsum |
// banner | oldboot | newboot | image PATH | app (leave the bootloader now). EOF on stdin only stops the reading of commands.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

namespace BmsStandIn
{
    static class Program
    {
        const string ClockFormat = "yyyy-MM-dd HH:mm:ss";

        static Board board;
        static Link link;
        static Process socat;
        static string programEnd, deviceEnd, programPty, devicePty;
        static int shutDown;

        static int Main(string[] args)
        {
            Console.SetOut(new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false)) { AutoFlush = true });
            board = new Board();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--addr": case "--address": board.Addr = byte.Parse(args[++i], CultureInfo.InvariantCulture); break;
                        case "--clock": board.SetClock(ParseClock(args[++i])); break;
                        default:
                            if (args[i].StartsWith("-") || programEnd != null) throw new ArgumentException("unexpected " + args[i]);
                            programEnd = args[i];
                            break;
                    }
                }
                if (programEnd == null) throw new ArgumentException("no link path");
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
            {
                Console.Error.WriteLine($"BmsStandIn: {e.Message}\nusage: mono BmsStandIn.exe /dev/ttyUSB90 [--addr N] [--clock \"{ClockFormat}\"]");
                return 2;
            }

            deviceEnd = $"/tmp/bms-standin-{Syscall.getpid()}";
            if (!RemoveLink(programEnd) || !RemoveLink(deviceEnd)) return 1;
            StartSocat();
            int fd = WaitAndOpen();
            if (fd < 0) { Shutdown(); return 1; }

            link = new Link(fd, board);
            Log.Line("READY " + programEnd);
            new Thread(ReadCommands) { IsBackground = true, Name = "commands" }.Start();
            new Thread(WatchSignals) { IsBackground = true, Name = "signals" }.Start();
            link.Serve(() => socat.HasExited || Volatile.Read(ref shutDown) != 0);
            if (Volatile.Read(ref shutDown) != 0) Thread.Sleep(Timeout.Infinite);   // quit/signal thread exits the process
            Log.Note("socat exited");
            Shutdown();
            return 1;
        }

        // ---- the pty pair ----------------------------------------------------------------------

        static void StartSocat()
        {
            var psi = new ProcessStartInfo("socat",
                $"pty,raw,echo=0,link={programEnd} pty,raw,echo=0,link={deviceEnd}") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            // The shim makes the kernel SIGTERM socat if the stand-in dies without cleaning up.
            string shim = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "serialshim.so");
            if (File.Exists(shim))
            {
                psi.EnvironmentVariables["LD_PRELOAD"] = shim;
                psi.EnvironmentVariables["SERIALSHIM_PARENT"] = Syscall.getpid().ToString(CultureInfo.InvariantCulture);
            }
            socat = Process.Start(psi);
        }

        static int WaitAndOpen()
        {
            for (int waited = 0; waited < 5000 && !socat.HasExited; waited += 20)
            {
                if (File.Exists(programEnd) && File.Exists(deviceEnd))
                {
                    programPty = UnixPath.ReadLink(programEnd);
                    devicePty = UnixPath.ReadLink(deviceEnd);
                    int fd = Syscall.open(deviceEnd, OpenFlags.O_RDWR | OpenFlags.O_NOCTTY);
                    if (fd >= 0) return fd;
                    Console.Error.WriteLine($"BmsStandIn: open {deviceEnd}: {Stdlib.GetLastError()}");
                    return -1;
                }
                Thread.Sleep(20);
            }
            Console.Error.WriteLine($"BmsStandIn: socat did not make {programEnd} and {deviceEnd}");
            return -1;
        }

        /// <summary>Remove a leftover link; refuse to touch anything that is not a symbolic link.</summary>
        static bool RemoveLink(string path)
        {
            if (Syscall.lstat(path, out Stat st) != 0) return true;
            if ((st.st_mode & FilePermissions.S_IFMT) != FilePermissions.S_IFLNK)
            {
                Console.Error.WriteLine($"BmsStandIn: {path} exists and is not a link; not replacing it");
                return false;
            }
            Syscall.unlink(path);
            return true;
        }

        static void Shutdown()
        {
            if (Interlocked.Exchange(ref shutDown, 1) != 0) return;
            try
            {
                if (!socat.HasExited)
                {
                    Syscall.kill(socat.Id, Signum.SIGTERM);
                    if (!socat.WaitForExit(2000)) socat.Kill();
                }
            }
            catch (Exception e) { Log.Note("stopping socat: " + e.Message); }
            RemoveOwnLink(programEnd, programPty);
            RemoveOwnLink(deviceEnd, devicePty);
        }

        /// <summary>Remove a link of ours at exit, unless a later stand-in has put its own there.</summary>
        static void RemoveOwnLink(string path, string target)
        {
            try
            {
                if (target != null && UnixPath.TryReadLink(path) == target) Syscall.unlink(path);
            }
            catch (Exception) { /* gone already */ }
        }

        static void WatchSignals()
        {
            var signals = new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGHUP) };
            int which = UnixSignal.WaitAny(signals, -1);
            Shutdown();
            Environment.Exit(128 + (int)signals[which].Signum);
        }

        // ---- control commands ------------------------------------------------------------------

        static void ReadCommands()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length > 0) Command(line);
            }
        }

        static void Command(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            try
            {
                lock (board)
                {
                    switch (parts[0].ToLowerInvariant())
                    {
                        case "quit":
                            Shutdown();
                            Log.Line("OK " + line);
                            Environment.Exit(0);
                            return;
                        case "clock": board.SetClock(ParseClock(arg)); break;
                        case "silent": link.Silent = true; break;
                        case "talk": link.Silent = false; break;
                        case "short": link.Cut = int.Parse(arg, CultureInfo.InvariantCulture); break;
                        case "reject": board.RejectFrame = int.Parse(arg, CultureInfo.InvariantCulture); break;
                        case "badsum": board.BadSum = true; break;
                        case "banner": link.Banner(); break;
                        case "oldboot": board.NewBoot = false; break;
                        case "newboot": board.NewBoot = true; break;
                        case "app": board.LeaveBoot("control command"); break;
                        case "image":
                            if (arg.Length == 0) throw new FormatException("image needs a path");
                            byte[] img = board.Image();
                            File.WriteAllBytes(arg, img);
                            Log.Line($"IMAGE {img.Length} {arg}");
                            break;
                        default: throw new FormatException("unknown command");
                    }
                }
                Log.Line("OK " + line);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is IOException || e is UnauthorizedAccessException)
            {
                Log.Line($"ERR {line}: {e.Message}");
            }
        }

        static DateTime ParseClock(string s) => DateTime.ParseExact(s.Trim(), ClockFormat, CultureInfo.InvariantCulture);
    }
}
