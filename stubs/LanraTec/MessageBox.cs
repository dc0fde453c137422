// Stand-in for the LanraTec.WPFMessage message box, written from this project's calls.
// A message goes to standard output; the box answers with its first button.
using System;

namespace LanraTec.WPFMessage
{
    public static class MessageBox
    {
        public enum MessageBoxButtons { OK, OKCancel, YesNo, YesNoCancel }
        public enum MessageBoxResult { None, OK, Cancel, Yes, No }

        public static MessageBoxResult Show(string message) => Show(message, MessageBoxButtons.OK, "", null);

        public static MessageBoxResult Show(string message, MessageBoxButtons buttons, string title, object image)
        {
            Console.WriteLine($"[MessageBox] {title}: {message}");
            return buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? MessageBoxResult.Yes : MessageBoxResult.OK;
        }
    }
}
