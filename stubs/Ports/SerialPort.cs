// Stand-in for System.IO.Ports.SerialPort (System.dll) as the MachineCom part calls it, for Mono on
// Linux. Mono's own SerialPort cannot open a pseudo-terminal (its Open sets DTR/RTS by an ioctl that
// a pty refuses with ENOTTY) and never raises DataReceived. This class opens the port name as a
// device path (a COM<n> link in the working folder reaches a socat pty), keeps a reader thread that
// buffers incoming bytes, and raises DataReceived from an event thread whenever bytes arrive.
// Line settings (baud rate, parity, DTR/RTS ...) are kept; a pty has no line to apply them to.
// Compiled into the part like the OleDb stand-in (internal to it), so it takes the place of
// System.dll's class there.
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    internal delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    internal class SerialDataReceivedEventArgs : EventArgs
    {
        public SerialDataReceivedEventArgs(SerialData eventType)
        {
            EventType = eventType;
        }

        public SerialData EventType { get; }
    }

    internal class SerialPort : Component
    {
        public const int InfiniteTimeout = -1;

        private const int O_RDWR = 0x2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;
        private const short POLLIN = 0x1, POLLOUT = 0x4;
        private const int EINTR = 4, EAGAIN = 11;

        private readonly List<byte> inBuffer = new List<byte>();
        private readonly AutoResetEvent arrived = new AutoResetEvent(false);
        private int fd = -1;
        private volatile bool closing;
        private Thread reader;
        private Thread dispatcher;

        public SerialPort()
        {
        }

        public SerialPort(IContainer container)
        {
            container.Add(this);
        }

        public string PortName { get; set; } = "COM1";
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; } = Parity.None;
        public StopBits StopBits { get; set; } = StopBits.One;
        public Handshake Handshake { get; set; } = Handshake.None;
        public bool DtrEnable { get; set; }
        public bool RtsEnable { get; set; }
        public Encoding Encoding { get; set; } = Encoding.ASCII;
        public int ReadTimeout { get; set; } = InfiniteTimeout;

        public bool IsOpen => fd >= 0;

        public event SerialDataReceivedEventHandler DataReceived;

        public int BytesToRead
        {
            get
            {
                CheckOpen();
                lock (inBuffer)
                    return inBuffer.Count;
            }
        }

        /// <summary>
        /// The port name is the device path; a bare name like COM3 is looked up in the working folder.
        /// </summary>
        public void Open()
        {
            if (IsOpen)
                throw new InvalidOperationException("Der Port ist bereits geöffnet.");
            string path = Path.GetFullPath(PortName);
            int handle = open(path, O_RDWR | O_NOCTTY | O_NONBLOCK);
            if (handle < 0)
                throw new IOException("Port " + PortName + " kann nicht geöffnet werden (errno " + Marshal.GetLastWin32Error() + ").");
            lock (inBuffer)
                inBuffer.Clear();
            closing = false;
            fd = handle;
            reader = new Thread(ReadLoop) { IsBackground = true, Name = PortName + " reader" };
            dispatcher = new Thread(DispatchLoop) { IsBackground = true, Name = PortName + " events" };
            reader.Start();
            dispatcher.Start();
        }

        public void Close()
        {
            if (!IsOpen)
                return;
            closing = true;
            arrived.Set();
            if (reader != Thread.CurrentThread)
                reader.Join(1000);
            if (dispatcher != Thread.CurrentThread)
                dispatcher.Join(1000);
            close(fd);
            fd = -1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            while (count > 0)
            {
                int n = write(fd, ref buffer[offset], (IntPtr)count);
                if (n < 0)
                {
                    int errno = Marshal.GetLastWin32Error();
                    if (errno != EAGAIN && errno != EINTR)
                        throw new IOException("Schreiben auf " + PortName + " fehlgeschlagen (errno " + errno + ").");
                    var pfd = new PollFd { fd = fd, events = POLLOUT };
                    poll(ref pfd, 1, 100);
                    continue;
                }
                offset += n;
                count -= n;
            }
        }

        public int ReadByte()
        {
            byte[] b = new byte[1];
            Read(b, 0, 1);
            return b[0];
        }

        /// <summary>
        /// Waits until at least one byte is buffered (up to ReadTimeout) and takes up to count bytes.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            DateTime until = ReadTimeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(ReadTimeout);
            lock (inBuffer)
            {
                while (inBuffer.Count == 0)
                {
                    if (!IsOpen)
                        throw new InvalidOperationException("Der Port ist geschlossen.");
                    TimeSpan left = until - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                        throw new TimeoutException("Zeitüberschreitung beim Lesen von " + PortName + ".");
                    Monitor.Wait(inBuffer, left > TimeSpan.FromMilliseconds(100) ? TimeSpan.FromMilliseconds(100) : left);
                }
                int n = Math.Min(count, inBuffer.Count);
                inBuffer.CopyTo(0, buffer, offset, n);
                inBuffer.RemoveRange(0, n);
                return n;
            }
        }

        public string ReadExisting()
        {
            CheckOpen();
            byte[] bytes;
            lock (inBuffer)
            {
                bytes = inBuffer.ToArray();
                inBuffer.Clear();
            }
            return Encoding.GetString(bytes);
        }

        public void DiscardInBuffer()
        {
            CheckOpen();
            lock (inBuffer)
                inBuffer.Clear();
        }

        /// <summary>
        /// Writes go straight to the device, so there is nothing left to discard.
        /// </summary>
        public void DiscardOutBuffer()
        {
            CheckOpen();
        }

        private void CheckOpen()
        {
            if (!IsOpen)
                throw new InvalidOperationException("Der Port ist nicht geöffnet.");
        }

        private void ReadLoop()
        {
            byte[] chunk = new byte[4096];
            while (!closing)
            {
                var pfd = new PollFd { fd = fd, events = POLLIN };
                int r = poll(ref pfd, 1, 50);
                if (r <= 0)
                    continue;
                int n = read(fd, chunk, (IntPtr)chunk.Length);
                if (n < 0)
                {
                    int errno = Marshal.GetLastWin32Error();
                    if (errno == EAGAIN || errno == EINTR)
                        continue;
                    // the other end of the pty is gone (EIO); no more data will come
                    Thread.Sleep(50);
                    continue;
                }
                if (n == 0)
                {
                    Thread.Sleep(50);
                    continue;
                }
                lock (inBuffer)
                {
                    for (int i = 0; i < n; i++)
                        inBuffer.Add(chunk[i]);
                    Monitor.PulseAll(inBuffer);
                }
                arrived.Set();
            }
        }

        /// <summary>
        /// Raises DataReceived one call at a time, apart from the reader, so a handler may block
        /// while it waits for more bytes.
        /// </summary>
        private void DispatchLoop()
        {
            while (!closing)
            {
                arrived.WaitOne();
                if (closing)
                    break;
                SerialDataReceivedEventHandler handler = DataReceived;
                bool any;
                lock (inBuffer)
                    any = inBuffer.Count > 0;
                if (handler != null && any)
                    handler(this, new SerialDataReceivedEventArgs(SerialData.Chars));
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);

        [DllImport("libc", SetLastError = true)]
        private static extern int close(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern int read(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern int write(int fd, ref byte buffer, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern int poll(ref PollFd fds, uint nfds, int timeout);
    }
}
