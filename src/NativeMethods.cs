using System.Runtime.InteropServices;

namespace MVs2
{
    /// <summary>
    /// Win32 clipboard calls used by Bearbeiten > Kopieren. Handles are passed as 32-bit values.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern bool OpenClipboard(uint hWndNewOwner);

        [DllImport("user32.dll")]
        public static extern bool EmptyClipboard();

        [DllImport("user32.dll")]
        public static extern uint SetClipboardData(uint uFormat, uint hMem);

        [DllImport("user32.dll")]
        public static extern bool CloseClipboard();

        /// <summary>
        /// A handle below 0x80000000 stands for the same value whether a 64-bit caller widens it
        /// with or without its sign; 0 is no handle.
        /// </summary>
        public static bool isCompatible32BitClipboardHandle(uint h)
        {
            return h != 0 && h < 0x80000000;
        }
    }
}
