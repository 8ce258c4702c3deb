using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Locadora.Tests
{
    /// <summary>
    /// A local server that a test starts and stops: the SMTP receiver of shared/DESIGN.md or the
    /// stand-in video feed, on the port that App.config names; Recebido holds what it printed.
    /// </summary>
    public sealed class ServidorLocal : IDisposable
    {
        private readonly Process processo;
        private readonly StringBuilder saida = new StringBuilder();

        public static ServidorLocal ReceptorSmtp()
        {
            return new ServidorLocal("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:", 2525);
        }

        public static ServidorLocal YouTubeFeed()
        {
            return new ServidorLocal("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "YouTubeFeed.exe") + " 127.0.0.1:", 8091);
        }

        private ServidorLocal(string programa, string argumentos, int porta)
        {
            processo = Process.Start(new ProcessStartInfo(programa, argumentos + porta)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            processo.OutputDataReceived += (s, e) => { lock (saida) saida.AppendLine(e.Data); };
            processo.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", porta)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Waits up to five seconds for a whole message to be printed.
        /// </summary>
        public string Recebido()
        {
            for (int i = 0; i < 50 && !Texto().Contains("END MESSAGE"); i++)
                Thread.Sleep(100);
            return Texto();
        }

        private string Texto()
        {
            lock (saida) return saida.ToString();
        }

        public void Dispose()
        {
            processo.Kill();
            processo.WaitForExit();
        }
    }
}
