using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ChampionSeries.Tests.MachineCom
{
    /// <summary>
    /// A socat pty pair whose one end is the link COM&lt;port&gt; in the working folder and whose
    /// other end the device stand-in (stubs/ScoringMachine) plays the machine on. socat ends after
    /// 60 s without traffic (the stand-in with it), and Dispose ends both at once.
    /// </summary>
    public sealed class DeviceLine : IDisposable
    {
        private readonly Process socat;
        private readonly Process machine;
        private readonly string deviceEnd;
        private readonly string logFile;
        public readonly string ComLink;

        public DeviceLine(string machineType, int port, params string[] shots)
        {
            ComLink = Path.GetFullPath("COM" + port);
            string name = "cs-machine-" + Guid.NewGuid().ToString("N");
            deviceEnd = Path.Combine(Path.GetTempPath(), name);
            logFile = deviceEnd + ".log";
            File.Delete(ComLink);
            socat = Start("socat", "-T 60 pty,raw,echo=0,link=" + ComLink + " pty,raw,echo=0,link=" + deviceEnd);
            WaitFor(() => File.Exists(ComLink) && File.Exists(deviceEnd), "socat-Links");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScoringMachine.exe");
            machine = Start("mono", "\"" + exe + "\" --machine " + machineType + " --port " + deviceEnd + " --log " + logFile + " " + string.Join(" ", shots));
            WaitFor(() => Log.Contains("bereit"), "Geräte-Stand-in");
        }

        public string Log => File.Exists(logFile) ? File.ReadAllText(logFile) : "";

        public static void WaitFor(Func<bool> condition, string what, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException(what + " nicht bereit");
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static Process Start(string file, string args)
        {
            // own output pipes, so that nothing left behind holds the test runner's
            return Process.Start(new ProcessStartInfo(file, args)
                { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true });
        }

        public void Dispose()
        {
            foreach (Process p in new[] { machine, socat })
            {
                try
                {
                    if (p != null && !p.HasExited)
                        p.Kill();
                    p?.WaitForExit(2000);
                }
                catch (InvalidOperationException)
                {
                }
            }
            foreach (string f in new[] { ComLink, deviceEnd, logFile })
                File.Delete(f);
        }
    }
}
