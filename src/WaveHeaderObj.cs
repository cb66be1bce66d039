/*
 * Holds the fields of a RIFF WAVE header: the RIFF and WAVE tags with the file size, the fmt
 * chunk's format parameters, the data chunk's tag and size, and a play time in milliseconds.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;


//  =======  Public Value
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct WaveHeaderObj
{
    public string riffHeader;           // RIFF
    public System.Int32 fileSize;       // FileSize

    public string waveHeader;           // File Form
    // Chank
    public string fmtChank;
    public System.Int32 fmtChankSize;   // https://ja.wikipedia.org/wiki/WAVE
    public System.Int16 formatID;
    public System.Int16 channel;
    public System.Int32 sampleRate;
    /// <summary>
    /// In the WAVE format, blockSize is channel times bitPerSample / 8, and bytePerSec is
    /// sampleRate times blockSize: 16-bit stereo at 44100 Hz gives 4 and 176400.
    /// </summary>
    public System.Int32 bytePerSec;
    public System.Int16 blockSize;
    public System.Int16 bitPerSample;
    // Chank
    public string dataChank;
    public System.Int32 dataChankSize;  // https://ja.wikipedia.org/wiki/WAVE
    public System.Int32 PlayTimeMs;     // 再生時間（ms）
}
