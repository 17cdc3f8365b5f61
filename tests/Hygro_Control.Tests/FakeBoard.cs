using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Hygro_Control.Tests
{
    /// <summary>
    /// The test plays the hygrometer on its own pseudo-terminal: PortName is the slave, which the
    /// program opens as its serial port. Lines the program writes are kept in Received, and
    /// Answer (when set) gives the reply to each one, sent from the board's own thread.
    /// </summary>
    public sealed class FakeBoard : IDisposable
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const int O_NONBLOCK = 0x800;

        [DllImport("libc", SetLastError = true)]
        private static extern int posix_openpt(int flags);

        [DllImport("libc")]
        private static extern int grantpt(int fd);

        [DllImport("libc")]
        private static extern int unlockpt(int fd);

        [DllImport("libc")]
        private static extern IntPtr ptsname(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc")]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc")]
        private static extern int close(int fd);

        private readonly int master;
        private readonly Thread thread;
        private volatile bool running = true;

        public readonly BlockingCollection<string> Received = new BlockingCollection<string>();

        /// <summary>The reply to a received line, or null for none.</summary>
        public volatile Func<string, string> Answer;

        /// <summary>A line sent every 100 ms while set, as a board keeps sending data.</summary>
        public volatile string Chatter;

        /// <summary>False once the program has closed the port (the master then reads EIO).</summary>
        public volatile bool PortOpen = true;

        public FakeBoard()
        {
            master = posix_openpt(O_RDWR | O_NOCTTY | O_NONBLOCK);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            {
                throw new InvalidOperationException("no pseudo-terminal");
            }
            PortName = Marshal.PtrToStringAnsi(ptsname(master));
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public string PortName { get; private set; }

        public void Send(string line)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
            lock (this)
            {
                write(master, bytes, (IntPtr)bytes.Length);
            }
        }

        /// <summary>The next received line that starts with prefix; lines before it are dropped.</summary>
        public string WaitFor(string prefix, int timeoutMs = 5000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            string line;
            while (Received.TryTake(out line, Math.Max(0, (int)(end - DateTime.UtcNow).TotalMilliseconds)))
            {
                if (line.StartsWith(prefix))
                {
                    return line;
                }
            }
            return null;
        }

        private void Run()
        {
            var buffer = new byte[1024];
            var line = new StringBuilder();
            DateTime nextChatter = DateTime.UtcNow;
            while (running)
            {
                int count = (int)read(master, buffer, (IntPtr)buffer.Length);
                PortOpen = count >= 0 || Marshal.GetLastWin32Error() != 5;
                for (int i = 0; i < count; i++)
                {
                    char c = (char)buffer[i];
                    if (c != '\n')
                    {
                        line.Append(c);
                        continue;
                    }
                    string text = line.ToString().Trim();
                    line.Clear();
                    if (text.Length == 0)
                    {
                        continue;
                    }
                    Received.Add(text);
                    Func<string, string> answer = Answer;
                    string reply = answer == null ? null : answer(text);
                    if (reply != null)
                    {
                        Send(reply);
                    }
                }
                string chatter = Chatter;
                if (chatter != null && DateTime.UtcNow >= nextChatter)
                {
                    Send(chatter);
                    nextChatter = DateTime.UtcNow.AddMilliseconds(100);
                }
                if (count <= 0)
                {
                    Thread.Sleep(10);
                }
            }
        }

        public void Dispose()
        {
            running = false;
            thread.Join();
            close(master);
        }
    }
}
