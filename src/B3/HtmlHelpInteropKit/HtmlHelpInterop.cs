using System;
using System.Runtime.InteropServices;

namespace B3.HtmlHelpInteropKit
{
    public static class HtmlHelpInterop
    {
        private const uint HH_HELP_CONTEXT = 0x000F;

        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpA", CharSet = CharSet.Ansi)]
        private static extern IntPtr HtmlHelp(IntPtr caller, string file, uint command, UIntPtr data);

        // Shows the topic with the given context id; returns the help window's handle, 0 when none.
        public static int HtmlHelp_HelpContext(int caller, string file, uint topicId)
        {
            return (int)HtmlHelp(new IntPtr(caller), file, HH_HELP_CONTEXT, new UIntPtr(topicId)).ToInt64();
        }
    }
}
