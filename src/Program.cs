/*
 * Application entry point. It allows one running instance by holding a named mutex, raises the
 * process priority, and runs the main form. A second launch beeps, shows a notice and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Set1660
{
    /// <summary>
    /// アプリケーションのメイン エントリ ポイントです。
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Mutex mutex = new Mutex(false, Application.ProductName);
            // A timeout of 0 tests ownership without blocking. The mutex is named after
            // ProductName, so any instance of the same product sees the same mutex.
            if (mutex.WaitOne(0, false))
            {
                System.Diagnostics.Process wrkProcess = System.Diagnostics.Process.GetCurrentProcess();
                // RealTime is the highest priority class. Without sufficient rights, Windows
                // grants a lower class instead.
                wrkProcess.PriorityClass = System.Diagnostics.ProcessPriorityClass.RealTime;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());

                // Keeps the mutex reachable until the message loop ends, so garbage collection
                // cannot free it and let a second instance start.
                GC.KeepAlive(mutex);
                mutex.ReleaseMutex();
                mutex.Close();
            }
            else
            {
                System.Console.Beep();
                GC.KeepAlive(mutex);
                mutex.Close();
                System.Windows.Forms.MessageBox.Show("既に起動しています。 \n本ソフトは２重起動できません。 ", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
    }
}
