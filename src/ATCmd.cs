/*
 * Declares the native entry points in ATCmd.dll, using the cdecl calling convention, that exchange
 * AT command text and configuration blocks with the simulated 1660 and 7590 devices.
 * AppOrg.SendToVirtual writes a command and then calls the matching Read function repeatedly until
 * it returns zero or less.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Set1660
{
    /// <summary>
    /// Holds only static extern declarations. The DLL must be findable at run time, or the first
    /// call throws DllNotFoundException.
    /// </summary>
    public class ATCmd
    {
        /// <summary>
        /// The configuration functions take a raw pointer, so the caller owns the unmanaged buffer
        /// and its size and layout.
        /// </summary>
        [DllImport("ATCmd.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetCfg1660(IntPtr pCfg1660);
        [DllImport("ATCmd.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCfg1660(IntPtr pCfg1660);
        [DllImport("ATCmd.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetCfg7590(IntPtr pCfg7590);
        [DllImport("ATCmd.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCfg7590(IntPtr pCfg7590);
        /// <summary>
        /// The StringBuilder is marshalled as an ANSI character buffer holding the command text.
        /// </summary>
        [DllImport("ATCmd.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Ansi)]
        public static extern int Write1660(StringBuilder pszCmd);
        /// <summary>
        /// nMaxLength bounds how much the native side may write into the buffer. SendToVirtual
        /// passes the buffer's capacity.
        /// </summary>
        [DllImport("ATCmd.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Ansi)]
        public static extern int Read1660(StringBuilder pszResp, int nMaxLength);
        [DllImport("ATCmd.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Ansi)]
        public static extern int Write7590(StringBuilder pszCmd);
        [DllImport("ATCmd.dll", CallingConvention = CallingConvention.Cdecl,
             CharSet = CharSet.Ansi)]
        public static extern int Read7590(StringBuilder pszResp, int nMaxLength);

        /// <summary>
        /// InitVirtualKiki calls this with false for the 7590A and true for the 7590G, before
        /// sending any command.
        /// </summary>
        [DllImport("ATCmd.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ChgCfg7590(bool b7590G);
    }
}
