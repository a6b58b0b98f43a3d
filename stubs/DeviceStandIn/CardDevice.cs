// Stands in for the card module (the device behind the serial port that FDataSdKartRepair drives):
// it answers the frames Komut builds on one end of a pseudo-terminal pair and keeps the card's
// files in a folder.
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace DeviceStandIn
{
    /// <summary>
    /// Reads "\n"-terminated frames "p0107" + command + arguments + checksum, checks the checksum
    /// (byte sum mod 256 of the hex after "p"), and answers card commands with one line:
    /// "p0701" + command + status + checksum. Module enter/exit and reset get no answer, since the
    /// library never reads one for them.
    /// </summary>
    public sealed class CardDevice : IDisposable
    {
        private const string Done = "00", Error = "01", NoSuchFile = "04";

        private readonly SerialPort _port;
        private readonly string _root;
        private readonly TextWriter _log;
        private FileStream _open;
        private Thread _thread;
        private volatile bool _stop;

        /// <summary>True between module enter and module exit or reset.</summary>
        public bool InModuleMode { get; private set; }

        public CardDevice(string portName, string folder, TextWriter log)
        {
            _root = Path.GetFullPath(folder);
            Directory.CreateDirectory(_root);
            _log = TextWriter.Synchronized(log);
            _port = new SerialPort(portName) { ReadTimeout = 200, NewLine = "\n" };
        }

        public void Start()
        {
            _port.Open();
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        private void Run()
        {
            while (!_stop)
            {
                string frame;
                try { frame = _port.ReadLine().TrimEnd('\r'); }
                catch (TimeoutException) { continue; }
                catch (Exception) when (_stop) { return; }
                var reply = Answer(frame);
                _log.WriteLine("<- " + (frame.Length > 40 ? frame.Substring(0, 40) + "..." : frame));
                if (reply == null) continue;
                _log.WriteLine("-> " + reply);
                _port.Write(reply + "\n");
            }
        }

        /// <summary>Carries out one frame and gives the reply line, or null for no reply.</summary>
        private string Answer(string frame)
        {
            if (frame.Length < 7 || frame[0] != 'p')
                return Reply("0000", Error);
            var body = frame.Substring(1, frame.Length - 3);
            var code = body.Length >= 8 ? body.Substring(4, 4) : body.Substring(4);
            if (!body.StartsWith("0107") || Checksum(body) != frame.Substring(frame.Length - 2))
                return Reply(code, Error);
            var arg = body.Length > 8 ? body.Substring(8) : "";
            try
            {
                switch (code)
                {
                    case "77E1": InModuleMode = true; return null;
                    case "77E0": InModuleMode = false; return null;
                    case "04FC": InModuleMode = false; CloseFile(); return null;
                    case "9F": return Reply(code, Done);
                    case "CD08":
                        var del = CardPath(arg);
                        if (del == null) return Reply(code, Error);
                        if (!File.Exists(del)) return Reply(code, NoSuchFile);
                        File.Delete(del);
                        return Reply(code, Done);
                    case "CD01":
                        var path = CardPath(arg);
                        if (path == null) return Reply(code, Error);
                        CloseFile();
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        _open = new FileStream(path, FileMode.Create, FileAccess.Write);
                        return Reply(code, Done);
                    case "CDFE":
                        var length = int.Parse(arg.Substring(4, 4), NumberStyles.HexNumber);
                        if (_open == null || arg.Length != 8 + length * 2) return Reply(code, Error);
                        _open.Position = int.Parse(arg.Substring(0, 4), NumberStyles.HexNumber) * 2048L;
                        _open.Write(Convert.FromHexString(arg.Substring(8)));
                        return Reply(code, Done);
                    case "CD07":
                        if (_open == null) return Reply(code, Error);
                        CloseFile();
                        return Reply(code, Done);
                }
            }
            catch (Exception)
            {
                // A name or packet it cannot read, or a file it cannot write: an error status.
            }
            return Reply(code, Error);
        }

        /// <summary>The file for a name sent as ASCII hex ending in "00"; null if outside the card.</summary>
        private string CardPath(string arg)
        {
            if (!arg.EndsWith("00")) return null;
            var name = System.Text.Encoding.ASCII.GetString(Convert.FromHexString(arg.Substring(0, arg.Length - 2)));
            var full = Path.GetFullPath(Path.Combine(_root, name));
            return full.StartsWith(_root + Path.DirectorySeparatorChar) ? full : null;
        }

        private void CloseFile()
        {
            _open?.Dispose();
            _open = null;
        }

        private static string Reply(string code, string status)
        {
            var body = "0701" + code + status;
            return "p" + body + Checksum(body);
        }

        private static string Checksum(string hex)
        {
            if (hex.Length % 2 != 0) return null;
            byte sum = 0;
            for (var i = 0; i < hex.Length; i += 2)
            {
                if (!byte.TryParse(hex.AsSpan(i, 2), NumberStyles.HexNumber, null, out var b)) return null;
                sum += b;
            }
            return sum.ToString("X2");
        }

        public void Dispose()
        {
            _stop = true;
            _thread?.Join();
            _port.Close();
            CloseFile();
        }

        /// <summary>Usage: DeviceStandIn PORT FOLDER (e.g. the "B" end of the socat pair).</summary>
        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: DeviceStandIn PORT FOLDER");
                Environment.Exit(2);
            }
            var device = new CardDevice(args[0], args[1], Console.Out);
            device.Start();
            Console.WriteLine("stand-in on " + args[0] + ", card folder " + Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
