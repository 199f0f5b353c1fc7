// Stand-in for System.Windows.Forms.MessageBox (no WinForms on .NET 10 on Linux): shows the text
// through SDL's simple message box, which MonoGame already loads.
using System.Runtime.InteropServices;

namespace System.Windows.Forms
{
    public enum MessageBoxButtons
    {
        OK,
    }

    public enum MessageBoxIcon
    {
        Error,
    }

    public static class MessageBox
    {
        private const uint SDL_MESSAGEBOX_ERROR = 0x10;

        [DllImport("libSDL2-2.0.so.0", CallingConvention = CallingConvention.Cdecl)]
        private static extern int SDL_ShowSimpleMessageBox(uint inFlags, byte[] inTitle, byte[] inMessage, IntPtr inWindow);

        public static void Show(string inText)
        {
            Show(inText, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Ignores inButtons and inIcon and always shows an error box; WinForms honors both and
        /// returns a DialogResult.
        /// </summary>
        public static void Show(string inText, string inCaption, MessageBoxButtons inButtons, MessageBoxIcon inIcon)
        {
            SDL_ShowSimpleMessageBox(SDL_MESSAGEBOX_ERROR, Utf8(inCaption), Utf8(inText), IntPtr.Zero);
        }

        private static byte[] Utf8(string inText)
        {
            return Text.Encoding.UTF8.GetBytes(inText + "\0");
        }
    }
}
