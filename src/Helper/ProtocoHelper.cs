/*
 * Declares the native UsbBootloader entry points through P/Invoke, each returning an int status. A
 * ref byte parameter passes the address of one managed byte, pinned for the call, so an array's
 * first element can hand the native side a whole buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace 第三代915发卡器V2.Helper
{
    /// <summary>
    /// Calls into the reader's USB bootloader library. Each call answers 0 on success.
    /// </summary>
    class ProtocoHelper
    {
        private const String BOOTLOADER_DLL = "UsbBootloader";

        /// <summary>
        /// Each declaration's calling convention must match the library's exports, or the stack is
        /// left unbalanced on return.
        /// </summary>
        [DllImport(BOOTLOADER_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HostUsbExitCommunication();

        [DllImport(BOOTLOADER_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HandShakeConnect(byte address, byte mode, ref byte prot);

        [DllImport(BOOTLOADER_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HostUsbInitCommunication();

        [DllImport(BOOTLOADER_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HostGetBootloaderVersion(byte address, ref byte version, ref byte length, int maxLength);

        [DllImport(BOOTLOADER_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HostEarseFlashApp(byte address);

        [DllImport(BOOTLOADER_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LoadingAppDataStream(byte address, int flashAddress, int length, ref byte data, int dataLength);

        [DllImport(BOOTLOADER_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HostCheckBootloader(byte address, UInt32 flashAddress, UInt32 length, UInt32 checkSum);

        [DllImport(BOOTLOADER_DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HostBootJumpApp(byte address);
    }
}
