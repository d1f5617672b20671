// Stands in for the Silverlight plug-in's controls and navigation framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel.DomainServices.Client;
using System.Text.RegularExpressions;
using System.Windows.Navigation;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        // The state VisualStateManager last put the control in.
        internal string VisualState { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class ScrollViewer : ContentControl
    {
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        internal virtual void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class HyperlinkButton : Button
    {
        public Uri NavigateUri { get; set; }

        public string TargetName { get; set; }

        // Navigates the frame named by TargetName, else the frame that holds the link.
        internal override void OnClick()
        {
            base.OnClick();
            Frame frame = TargetName != null ? (Frame)FindName(TargetName) : Ancestor<Frame>();
            frame.Navigate((Uri)Get("NavigateUri"));
        }
    }

    public class ChildWindow : ContentControl
    {
        internal static readonly List<ChildWindow> Opened = new List<ChildWindow>();
        private bool? dialogResult;

        public object Title { get; set; }

        // Setting a result closes the window.
        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                Opened.Remove(this);
            }
        }

        /// <summary>
        /// Only records the window as open, unlike Silverlight, which lays the ChildWindow over the
        /// application as a modal overlay.
        /// </summary>
        public void Show()
        {
            Opened.Add(this);
        }
    }

    public class ListBox : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        internal IEnumerable<FrameworkElement> Items()
        {
            IEnumerable items = (IEnumerable)Get("ItemsSource") ?? new object[0];
            return items.Cast<object>().Select(item => ItemTemplate.Build(this, item)).ToList();
        }
    }

    public class DomainDataSource : FrameworkElement
    {
        public string QueryName { get; set; }

        public bool AutoLoad { get; set; }

        public DomainContext DomainContext { get; set; }

        public IEnumerable Data { get; private set; } = new object[0];

        public void Load()
        {
            // The query method must be named exactly as QueryName, while Silverlight's
            // DomainDataSource also finds it when the name leaves off the Query suffix.
            EntityQuery query = (EntityQuery)DomainContext.GetType().GetMethod(QueryName).Invoke(DomainContext, null);
            LoadOperation operation = new LoadOperation();
            DomainContext.Load(query, operation, delegate { Data = operation.loaded; });
        }
    }

    public class Page : UserControl
    {
        public NavigationContext NavigationContext { get; internal set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        internal void NavigatedTo(NavigationEventArgs e)
        {
            OnNavigatedTo(e);
        }
    }

    public class Frame : ContentControl
    {
        public Uri Source { get; set; }

        public UriMapper UriMapper { get; set; }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Opens the page whose XAML the mapped address names; Navigated and NavigationFailed
        // carry the address as asked for.
        public bool Navigate(Uri source)
        {
            // Here the page is built, Content set and Navigated raised before Navigate returns;
            // Silverlight's Frame navigates asynchronously, so there Navigated comes after the
            // call returns.
            Page page;
            try
            {
                string[] mapped = (UriMapper == null ? source : UriMapper.MapUri(source)).OriginalString.Split('?');
                Assembly app = Application.Current.GetType().Assembly;
                string pageClass = (string)Xaml.Read(app, mapped[0]).Attribute(Xaml.X + "Class");
                page = (Page)Activator.CreateInstance(app.GetType(pageClass, true));
                page.Parent = this;
                page.NavigationContext = new NavigationContext();
                page.NavigationContext.QueryString = (mapped.Length > 1 ? mapped[1] : "")
                    .Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(pair => pair.Split(new[] { '=' }, 2))
                    .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair.Length > 1 ? pair[1] : ""));
                page.NavigatedTo(new NavigationEventArgs { Content = page, Uri = source });
            }
            catch (Exception e)
            {
                NavigationFailedEventArgs failed = new NavigationFailedEventArgs { Uri = source, Exception = e is TargetInvocationException ? e.InnerException : e };
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled)
                    throw;
                return false;
            }
            Content = page;
            Source = source;
            Navigated?.Invoke(this, new NavigationEventArgs { Content = page, Uri = source });
            return true;
        }
    }
}

namespace System.Windows.Navigation
{
    public sealed class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; internal set; }
    }

    public sealed class NavigationEventArgs : EventArgs
    {
        public object Content { get; internal set; }

        public Uri Uri { get; internal set; }
    }

    public sealed class NavigationFailedEventArgs : EventArgs
    {
        public Uri Uri { get; internal set; }

        public Exception Exception { get; internal set; }

        public bool Handled { get; set; }
    }

    public sealed class UriMapping
    {
        public Uri Uri { get; set; }

        public Uri MappedUri { get; set; }
    }

    public sealed class UriMapper
    {
        public List<UriMapping> UriMappings { get; } = new List<UriMapping>();

        // The first mapping whose pattern matches the path gives the address, its {tokens}
        // filled in and the query string kept; an address no mapping matches stays as it is.
        public Uri MapUri(Uri uri)
        {
            string[] parts = uri.OriginalString.Split(new[] { '?' }, 2);
            foreach (UriMapping mapping in UriMappings)
            {
                string pattern = Regex.Replace(Regex.Escape(mapping.Uri.OriginalString), @"\\\{(\w+)}", "(?<$1>[^/]+)");
                Match match = Regex.Match(parts[0], "^" + pattern + "$");
                if (match.Success)
                {
                    string mapped = Regex.Replace(mapping.MappedUri.OriginalString, @"\{(\w+)}", token => match.Groups[token.Groups[1].Value].Value);
                    return new Uri(mapped + (parts.Length > 1 ? "?" + parts[1] : ""), UriKind.Relative);
                }
            }
            return uri;
        }
    }
}
