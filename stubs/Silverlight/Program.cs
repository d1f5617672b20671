// Stands in for the Silverlight plug-in in the browser: starts an application and shows its screen as text.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Silverlight
{
    public static class Plugin
    {
        private static Dictionary<string, Action> clickable = new Dictionary<string, Action>();

        // Usage: Silverlight <app.dll> <.xap address>; then each line typed is the text of a link
        // or button on the screen, or an address starting with "/".
        public static void Main(string[] args)
        {
            Start(Assembly.LoadFrom(Path.GetFullPath(args[0])), new Uri(args[1]));
            Console.WriteLine(Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Type(line.Trim());
                Console.WriteLine(Screen());
            }
        }

        // Creates the application, raises Startup and opens the frame at its Source.
        public static void Start(Assembly app, Uri xap)
        {
            ChildWindow.Opened.Clear();
            MessageBox.Shown.Clear();
            Application application = (Application)Activator.CreateInstance(app.GetTypes().First(t => t.IsSubclassOf(typeof(Application))));
            application.Host.Source = xap;
            application.Start();
            Frame frame = FindFrame(application.RootVisual);
            frame?.Navigate(frame.Source);
            Settle();
        }

        public static void Type(string line)
        {
            if (line.StartsWith("/"))
                FindFrame(Application.Current.RootVisual).Navigate(new Uri(line, UriKind.Relative));
            else if (clickable.TryGetValue(line, out Action click))
                click();
            else
                Console.WriteLine("Nothing on the screen is called " + line + ".");
            Settle();
        }

        // Runs the callbacks of the loads under way on this thread, the UI thread, until none is left.
        public static void Settle()
        {
            UiThread.Settle();
        }

        // The screen as text; an open ChildWindow takes the clicks.
        public static string Screen()
        {
            StringBuilder text = new StringBuilder();
            clickable = new Dictionary<string, Action>();
            Print(Application.Current.RootVisual, "", text);
            foreach (ChildWindow window in ChildWindow.Opened)
            {
                clickable.Clear();
                text.AppendLine("== " + window.Title + " ==");
                Print(window, "  ", text);
            }
            foreach (string message in MessageBox.Shown)
                text.AppendLine("MessageBox: " + message);
            MessageBox.Shown.Clear();
            return text.ToString();
        }

        private static void Print(object element, string indent, StringBuilder text)
        {
            if (element is TextBlock block)
            {
                string value = Convert.ToString(block.Get("Text"), CultureInfo.InvariantCulture);
                if (value != "")
                    text.AppendLine(indent + value);
            }
            else if (element is Button button)
            {
                string content = Convert.ToString(button.Get("Content"), CultureInfo.InvariantCulture);
                string address = button is HyperlinkButton link ? " -> " + link.Get("NavigateUri") : "";
                text.AppendLine(indent + "[" + content + address + "]" + (button.VisualState != null ? " " + button.VisualState : ""));
                clickable.TryAdd(content, button.OnClick);
            }
            else if (element is ListBox list)
            {
                foreach (FrameworkElement item in list.Items())
                    Print(item, indent + "  ", text);
            }
            else if (element is Panel panel)
            {
                foreach (UIElement child in panel.Children)
                    Print(child, indent, text);
            }
            else if (element is ContentControl control)
            {
                Print(control.Content, indent, text);
            }
        }

        private static Frame FindFrame(object element)
        {
            if (element is Panel panel)
                return panel.Children.Select(FindFrame).FirstOrDefault(frame => frame != null);
            return element as Frame ?? (element is ContentControl control ? FindFrame(control.Content) : null);
        }
    }
}

namespace System.Windows
{
    // Work done off the UI thread hands its result back to it.
    internal static class UiThread
    {
        private static readonly BlockingCollection<Action> completed = new BlockingCollection<Action>();
        private static int pending;

        internal static void Run<T>(Func<T> work, Action<T, Exception> done)
        {
            Interlocked.Increment(ref pending);
            Task.Run(delegate
            {
                try
                {
                    T result = work();
                    completed.Add(() => done(result, null));
                }
                catch (Exception e)
                {
                    completed.Add(() => done(default(T), e));
                }
            });
        }

        /// <summary>
        /// Blocks until every pending load has answered and runs their callbacks here, whereas in
        /// Silverlight the dispatcher runs such callbacks on the UI thread by itself, without the
        /// application waiting for them.
        /// </summary>
        internal static void Settle()
        {
            while (pending > 0)
            {
                completed.Take()();
                Interlocked.Decrement(ref pending);
            }
        }
    }
}
