using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Set1660.Tests
{
    /// <summary>
    /// The device stand-in (tkdevice) on a pseudo-terminal made by socat, as the README starts it,
    /// under a /dev/ttyUSB name of its own so that it shows in the program's COM list.
    /// </summary>
    sealed class Device : IDisposable
    {
        static readonly Random Rnd = new Random();
        readonly Process socat;
        public readonly string Port;

        public Device(string sArgs = "TK-1660AV 1.72")
        {
            do
            {
                Port = "/dev/ttyUSB" + Rnd.Next(100, 999);
            } while (File.Exists(Port));
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + Port + " EXEC:\"" + Path.Combine(Application.StartupPath, "tkdevice") + " " + sArgs + "\"")
                { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(Port); i++)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>Selects this device's port in the form's COM list.</summary>
        public void Select(Form1 f)
        {
            Ui.Call(f, "RefreshComListAndSel", Port);
        }

        public void Dispose()
        {
            try
            {
                socat.Kill();
                socat.WaitForExit();
                File.Delete(Port);
            }
            catch
            {
            }
        }
    }
}
