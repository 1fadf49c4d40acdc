// Test stand-in for the WPF library PresentationFramework, which Mono does not have. Only what
// the installer's copy and register code names is here, as plain types: MessageBox records the
// text it would show, the controls hold nothing. WpfStandIn.Use() hands this assembly to the
// runtime when PresentationFramework is asked for, so that those methods JIT and run under Mono.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Tests.PeldeNia
{
    public static class WpfStandIn
    {
        private static bool installed;
        public static readonly List<string> Messages = new List<string>();

        public static void Use()
        {
            lock (Messages)
            {
                if (installed) return;
                installed = true;
                AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
                    new AssemblyName(e.Name).Name == "PresentationFramework" ? typeof(WpfStandIn).Assembly : null;
            }
        }

        internal static System.Windows.MessageBoxResult Show(string text)
        {
            lock (Messages) Messages.Add(text);
            return System.Windows.MessageBoxResult.OK;
        }
    }
}

namespace System.Windows
{
    public enum MessageBoxButton { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }
    public enum MessageBoxImage { None = 0, Hand = 16, Stop = 16, Error = 16, Question = 32, Exclamation = 48, Warning = 48, Asterisk = 64, Information = 64 }
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string text) { return Tests.PeldeNia.WpfStandIn.Show(text); }
        public static MessageBoxResult Show(string text, string caption) { return Tests.PeldeNia.WpfStandIn.Show(text); }
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button) { return Tests.PeldeNia.WpfStandIn.Show(text); }
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon) { return Tests.PeldeNia.WpfStandIn.Show(text); }
    }

    public class Window { }
}

namespace System.Windows.Controls
{
    public class UserControl { }
    public class Label : System.Windows.Threading.DispatcherObject { public object Content { get; set; } }
    public class ProgressBar : System.Windows.Threading.DispatcherObject { public double Value { get; set; } }
    // The other control types of the uninstall window's fields (UnInstallWindow.xaml), so that its type loads.
    public class Button { }
    public class Grid { }
    public class StackPanel { }
    public class RadioButton { }
    public class TextBox { }
    public class PasswordBox { }
    public class RichTextBox { }
}
