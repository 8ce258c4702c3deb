using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Locadora.Tests
{
    /// <summary>
    /// The local SMTP receiver of shared/DESIGN.md (Python's DebuggingServer) on the port that
    /// App.config's mailSettings name; Recebido holds what it printed.
    /// </summary>
    public sealed class ReceptorSmtp : IDisposable
    {
        private readonly Process processo;
        private readonly StringBuilder saida = new StringBuilder();

        public ReceptorSmtp(int porta)
        {
            processo = Process.Start(new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:" + porta)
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
