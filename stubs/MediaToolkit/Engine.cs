/*
 * Stand-in for the MediaToolkit library (not served by NuGet): only the members the program calls.
 * Engine.Convert hands the conversion to Debian's ffmpeg; the output format follows the output
 * file's extension (.mp3, .aac, .wav).
 */
using System;
using System.Diagnostics;
using System.IO;
using MediaToolkit.Model;

namespace MediaToolkit
{
    public class Engine : IDisposable
    {
        public void Convert(MediaFile inputFile, MediaFile outputFile)
        {
            // The program joins folder and name with "\"; use this host's separator.
            ProcessStartInfo psi = new ProcessStartInfo("ffmpeg",
                "-y -loglevel error -i \"" + inputFile.Filename.Replace('\\', Path.DirectorySeparatorChar) + "\" \"" + outputFile.Filename.Replace('\\', Path.DirectorySeparatorChar) + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                string sErr = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException("ffmpeg: " + sErr.Trim());
                }
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace MediaToolkit.Model
{
    public class MediaFile
    {
        public string Filename { get; set; }
    }
}

namespace MediaToolkit.Options
{
    /// <summary>Named by the program's usings only.</summary>
    public class ConversionOptions
    {
    }
}
