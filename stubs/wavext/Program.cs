/*
 * Stand-in for the outside tool wavext.exe, which FormWavExchg runs from the wavext folder beside
 * the program as: wavext <channels> <rate> <8|16> "<input>" "<output>". It hands the conversion to
 * Debian's ffmpeg (PCM WAV: 8 bit unsigned or 16 bit signed) and prints what it did on standard
 * output, which the form shows in its log. Exits 0 on success, non-zero on failure.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace wavext
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 5 || (args[2] != "8" && args[2] != "16"))
            {
                Console.WriteLine("usage: wavext <channels> <rate> <8|16> <input> <output>");
                return 1;
            }
            // The form joins folder and name with "\" (FormWavExchg.cs:129); use this host's separator.
            string sIn = args[3].Replace('\\', Path.DirectorySeparatorChar);
            string sOut = args[4].Replace('\\', Path.DirectorySeparatorChar);
            string sCodec = (args[2] == "8") ? "pcm_u8" : "pcm_s16le";
            Console.WriteLine("Input : " + sIn);
            Console.WriteLine("Output: " + sOut);
            Console.WriteLine("Format: PCM " + args[2] + " bit, " + args[0] + " ch, " + args[1] + " Hz");
            try
            {
                // No metadata and bitexact: a plain 44-byte WAV header (RIFF, fmt, data).
                ProcessStartInfo psi = new ProcessStartInfo("ffmpeg",
                    "-nostdin -hide_banner -loglevel error -y -i \"" + sIn + "\" -map_metadata -1 -fflags +bitexact"
                    + " -ac " + args[0] + " -ar " + args[1] + " -acodec " + sCodec + " -f wav \"" + sOut + "\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardError = true;
                using (Process p = Process.Start(psi))
                {
                    string sErr = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0)
                    {
                        Console.WriteLine("Error: ffmpeg exit code " + p.ExitCode);
                        Console.WriteLine(sErr.Trim());
                        return p.ExitCode;
                    }
                }
                Console.WriteLine("Done: " + new FileInfo(sOut).Length + " bytes written.");
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return 1;
            }
        }
    }
}
