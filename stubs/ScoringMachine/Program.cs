// Stand-in for a DISAG RM III/IV or RIKA SAG ring-reading machine on a serial line, as the
// MachineCom adapters (DisagFullAdapter, RikaAdapter) and the port probe (CommPort) talk to it.
// It reads the host's commands from one end of a pty pair made by socat (or from stdin when no
// --port is given, e.g. under socat EXEC), answers them and, once the host has sent its settings,
// sends the shots of the shot list in the machine's line or record format.
//
//   mono ScoringMachine.exe --machine disag|rika [--port <pty path>] [--log <file>] [--shots <file>] [shot ...]
//
// A shot is "value;teiler;x;y" with '.' as decimal point (value '?' = unreadable, DISAG only),
// optionally ";M" for a shot the machine wants confirmed. x and y are in the machine's own units.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace ScoringMachine
{
    public class Shot
    {
        public decimal? Value; // null = unreadable
        public decimal Teiler;
        public int X, Y;
        public bool Confirm;

        public static Shot Parse(string text)
        {
            string[] f = text.Trim().Split(';');
            if (f.Length < 4)
                throw new FormatException("Schuss \"" + text + "\": erwartet Wert;Teiler;X;Y[;M]");
            var c = CultureInfo.InvariantCulture;
            return new Shot
            {
                Value = f[0].Trim().StartsWith("?") ? (decimal?)null : decimal.Parse(f[0], c),
                Teiler = decimal.Parse(f[1], c),
                X = int.Parse(f[2], c),
                Y = int.Parse(f[3], c),
                Confirm = f.Length > 4 && f[4].Trim().StartsWith("M")
            };
        }
    }

    public abstract class Machine
    {
        protected readonly Stream output;
        protected readonly TextWriter log;
        protected readonly Queue<Shot> shots;

        protected Machine(Stream output, TextWriter log, IEnumerable<Shot> shots)
        {
            this.output = output;
            this.log = log;
            this.shots = new Queue<Shot>(shots);
        }

        public abstract void Receive(byte b);

        protected void Send(byte[] data)
        {
            lock (output)
            {
                output.Write(data, 0, data.Length);
                output.Flush();
            }
        }

        protected void Send(string text)
        {
            Send(Encoding.ASCII.GetBytes(text));
        }

        protected void Log(string text)
        {
            lock (log)
            {
                log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
                log.Flush();
            }
        }

        /// <summary>
        /// Answer to the identification probe: 30 bytes, as many as the service probes read.
        /// </summary>
        protected static string Ident(string name)
        {
            return name.PadRight(29) + "\r";
        }

        protected static string Show(IEnumerable<byte> bytes)
        {
            return string.Join(" ", bytes.Select(x => x >= 0x20 && x < 0x7F ? ((char)x).ToString() : x.ToString("X2")));
        }
    }

    /// <summary>
    /// DISAG RM III/IV: CR-terminated ASCII lines. The 9-character settings record
    /// (card type, format, shot count code, "513", CPU digit, printer, shots per card in hex)
    /// starts the reading; the shots then go out card by card as "n;RRR;T.T;X;Y;F" lines
    /// between a SCHEIBE/START header and an ENDE line, numbered through all cards.
    /// </summary>
    public class Disag : Machine
    {
        private readonly List<byte> line = new List<byte>();
        private int shotNumber;

        public Disag(Stream output, TextWriter log, IEnumerable<Shot> shots) : base(output, log, shots) { }

        public override void Receive(byte b)
        {
            if (b == 0x0A)
                return;
            if (b != 0x0D)
            {
                line.Add(b);
                return;
            }
            string command = Encoding.ASCII.GetString(line.ToArray());
            line.Clear();
            Log("<- \"" + command + "\"");
            if (command == "E")
            {
                Send(Ident("DISAG RM IV"));
            }
            else if (command.Length == 9 && command.Substring(3, 3) == "513")
            {
                int perCard = Convert.ToInt32(command.Substring(8, 1), 16);
                Log("Einstellungen: Scheibentyp " + command[0] + ", Format " + command[1] + ", Schusszahl-Code " + command[2]
                    + ", Drucker " + (command[7] == '1' ? "an" : "aus") + ", Schuss je Scheibe " + perCard);
                new Thread(() => SendCards(perCard)) { IsBackground = true }.Start();
            }
        }

        private void SendCards(int perCard)
        {
            int card = 1;
            while (shots.Count > 0)
            {
                Thread.Sleep(300);
                Send("SCHEIBE " + card++ + "\r");
                Send("START\r");
                for (int i = 0; i < perCard && shots.Count > 0; i++)
                {
                    Thread.Sleep(50);
                    Shot s = shots.Dequeue();
                    string value = s.Value == null ? "?.?" : ((int)Math.Round(s.Value.Value * 10)).ToString(CultureInfo.InvariantCulture);
                    string text = ++shotNumber + ";" + value + ";" + s.Teiler.ToString("0.0", CultureInfo.InvariantCulture)
                        + ";" + s.X + ";" + s.Y + ";" + (s.Confirm ? "M" : "") + "\r";
                    Log("-> \"" + text.TrimEnd('\r') + "\"");
                    Send(text);
                }
                Thread.Sleep(50);
                Send("ENDE\r");
            }
        }
    }

    /// <summary>
    /// RIKA SAG: single control bytes (D0, D1, D3, SYN, FF) and ESC commands ended by CR. Each
    /// command the host waits on gets its reply bytes (ACK; three for D1). After the settings
    /// (ESC S ...) and the closing D1, every SYN poll is answered with the next shot record,
    /// SOH + 32 header bytes + 24 per shot + EOT CR, once the previous record was acknowledged (FF).
    /// </summary>
    public class Rika : Machine
    {
        private const byte SOH = 0x01, EOT = 0x04, ACK = 0x06, FF = 0x0C, CR = 0x0D, SYN = 0x16, ESC = 0x1B, D0 = 0xD0, D1 = 0xD1;
        private readonly List<byte> esc = new List<byte>();
        private bool inEsc;
        private byte pending; // control byte waiting to see whether a CR follows
        private bool settings;
        private bool reading;
        private bool awaitingAck;
        private DateTime readyAt; // the first card lies in the machine a moment after reading starts
        private Timer lone;

        public Rika(Stream output, TextWriter log, IEnumerable<Shot> shots) : base(output, log, shots) { }

        public override void Receive(byte b)
        {
            if (inEsc)
            {
                if (b != CR)
                {
                    esc.Add(b);
                    return;
                }
                inEsc = false;
                EscCommand(esc.ToArray());
                esc.Clear();
                return;
            }
            if (pending != 0)
            {
                byte control = pending;
                pending = 0;
                Control(control, b == CR);
                if (b == CR)
                    return;
            }
            switch (b)
            {
                case ESC:
                    inEsc = true;
                    break;
                case D0:
                case D1:
                case SYN:
                case FF:
                case 0xD3:
                    pending = b;
                    // a lone byte (button, disconnect) is taken as it is when no CR follows soon
                    lone = new Timer(_ => { lock (this) if (pending == b) { pending = 0; Control(b, false); } }, null, 200, Timeout.Infinite);
                    break;
                case CR:
                    break;
                default:
                    Log("<- unbekannt " + b.ToString("X2"));
                    break;
            }
        }

        private void Control(byte b, bool withCr)
        {
            Log("<- " + b.ToString("X2") + (withCr ? " 0D" : ""));
            switch (b)
            {
                case D0:
                    reading = false;
                    if (withCr)
                        Send(new[] { ACK });
                    break;
                case D1:
                    Send(new[] { ACK, CR, ACK });
                    reading = settings;
                    readyAt = DateTime.Now.AddMilliseconds(500);
                    break;
                case FF:
                    awaitingAck = false;
                    break;
                case SYN:
                    if (reading && !awaitingAck && shots.Count > 0 && DateTime.Now >= readyAt)
                        SendRecord(shots.Dequeue());
                    break;
            }
        }

        private void EscCommand(byte[] command)
        {
            Log("<- ESC " + Show(command) + " 0D");
            if (command.Length == 0)
                return;
            if (command[0] == 'E')
            {
                Send(Ident("RIKA SAG2"));
                return;
            }
            if (command[0] == 'S')
                settings = true;
            Send(new[] { ACK });
        }

        private void SendRecord(Shot s)
        {
            var c = CultureInfo.InvariantCulture;
            DateTime now = DateTime.Now;
            var text = new StringBuilder();
            text.Append(now.ToString("dd.MM.yy ", c));   // Datum, 9
            text.Append(now.ToString("yyyy", c));        // Datum, 4
            text.Append(now.ToString("HH:mm:ss ", c));   // Zeit, 9
            text.Append("000");                          // Probeschuss, 3
            text.Append("001");                          // Lauf, 3
            text.Append("001 ");                         // Schusszahl, 4
            text.Append(((int)Math.Round((s.Value ?? 0) * 10)).ToString("000", c) + " ");
            text.Append(((int)Math.Round(s.Teiler * 10)).ToString("00000", c) + " ");
            text.Append(s.X.ToString("+00000;-00000", c) + " ");
            text.Append(s.Y.ToString("+00000;-00000", c) + " ");
            Log("-> SOH \"" + text + "\" EOT 0D");
            var record = new List<byte> { SOH };
            record.AddRange(Encoding.ASCII.GetBytes(text.ToString()));
            record.Add(EOT);
            record.Add(CR);
            awaitingAck = true;
            Send(record.ToArray());
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            string machine = null, port = null, logFile = null;
            var shots = new List<Shot>();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--machine": machine = args[++i].ToLowerInvariant(); break;
                        case "--port": port = args[++i]; break;
                        case "--log": logFile = args[++i]; break;
                        case "--shots":
                            shots.AddRange(File.ReadAllLines(args[++i])
                                .Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("#"))
                                .Select(Shot.Parse));
                            break;
                        default: shots.Add(Shot.Parse(args[i])); break;
                    }
                }
                if (machine != "disag" && machine != "rika")
                    throw new ArgumentException("--machine disag|rika fehlt");
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("mono ScoringMachine.exe --machine disag|rika [--port <pty>] [--log <datei>] [--shots <datei>] [Wert;Teiler;X;Y[;M] ...]");
                return 2;
            }

            Stream input, output;
            if (port != null)
            {
                input = new FileStream(port, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                output = new FileStream(port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            }
            else
            {
                input = Console.OpenStandardInput();
                output = Console.OpenStandardOutput();
            }
            TextWriter log = logFile != null ? new StreamWriter(logFile, true) : Console.Error;
            Machine device = machine == "disag" ? (Machine)new Disag(output, log, shots) : new Rika(output, log, shots);
            log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " bereit: " + machine + ", " + shots.Count + " Schuss");
            log.Flush();

            byte[] buffer = new byte[256];
            try
            {
                int n;
                while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (device)
                    {
                        for (int i = 0; i < n; i++)
                            device.Receive(buffer[i]);
                    }
                }
            }
            catch (IOException)
            {
                // the host side of the pty is gone
            }
            log.Flush();
            return 0;
        }
    }
}
