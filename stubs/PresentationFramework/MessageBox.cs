// Stand-in for WPF's System.Windows.MessageBox (PresentationFramework), which Mono does not have:
// only Show(string), shown as a WinForms message box. See PresentationFramework.csproj.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            System.Windows.Forms.MessageBox.Show(messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}
