/*
 * Tests through the Win32 IsWindow call whether an integer handle identifies an existing window.
 */
using System;
using System.Runtime.InteropServices;


namespace Console.HtmlHelpWrapper
{
    public class Win32Wrapper
    {
        [DllImport("user32.dll", EntryPoint = "IsWindow")]
        protected static extern bool IsWindow(IntPtr windowHandle);

        public static bool IsValidWindowHandle(int handle)
        {
            // IntPtr wraps the int so it matches the native handle parameter.
            return IsWindow(new IntPtr(handle));
        }
    }
}
