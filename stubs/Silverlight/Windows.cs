// Stands in for the Silverlight plug-in's runtime: the application, the element tree and its services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<StartupEventArgs> Startup;

        // Builds the component's element tree from "/Assembly;component/path.xaml".
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString.Split(new[] { ";component/" }, StringSplitOptions.None)[1];
            new Xaml(component).Load(Xaml.Read(component.GetType().Assembly, path));
        }

        internal void Start()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        private object dataContext;
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();
        internal readonly Dictionary<string, Binding> bindings = new Dictionary<string, Binding>();

        public FrameworkElement Parent { get; internal set; }

        // Inherited down the tree unless set here.
        public object DataContext
        {
            get { return dataContext ?? Parent?.DataContext; }
            set { dataContext = value; }
        }

        // Looks in this element's name scope, then in those of the elements that hold it.
        public object FindName(string name)
        {
            for (FrameworkElement element = this; element != null; element = element.Parent)
            {
                if (element.names.TryGetValue(name, out object found))
                    return found;
            }
            return null;
        }

        // A property's value, read through its binding where it has one.
        internal object Get(string property)
        {
            PropertyInfo info = GetType().GetProperty(property);
            if (!bindings.TryGetValue(property, out Binding binding))
                return info.GetValue(this);
            object value = binding.Evaluate(this);
            return value is string text ? Xaml.Convert(text, info.PropertyType) : value;
        }

        internal T Ancestor<T>() where T : FrameworkElement
        {
            FrameworkElement element = Parent;
            while (element != null && !(element is T))
                element = element.Parent;
            return (T)element;
        }
    }

    public sealed class DataTemplate
    {
        private readonly XElement content;
        private readonly object component;

        internal DataTemplate(XElement content, object component)
        {
            this.content = content;
            this.component = component;
        }

        internal FrameworkElement Build(FrameworkElement parent, object item)
        {
            FrameworkElement element = (FrameworkElement)new Xaml(component).Create(content, null);
            element.Parent = parent;
            element.DataContext = item;
            return element;
        }
    }

    public static class VisualStateManager
    {
        /// <summary>
        /// Always returns true and only records the name, whereas Silverlight's returns false when
        /// the control defines no such state and runs the state's storyboards.
        /// </summary>
        public static bool GoToState(Control control, string stateName, bool useTransitions)
        {
            control.VisualState = stateName;
            return true;
        }
    }

    public static class MessageBox
    {
        internal static readonly List<string> Shown = new List<string>();

        /// <summary>
        /// Records the text and returns at once, unlike Silverlight's MessageBox.Show, which blocks
        /// until the user closes the box and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Shown.Add(messageBoxText);
        }
    }
}

namespace System.Windows.Interop
{
    public sealed class SilverlightHost
    {
        // The address of the .xap the application was loaded from.
        public Uri Source { get; internal set; }
    }
}

namespace System.Windows.Media.Animation
{
    public sealed class Storyboard
    {
    }
}

namespace System.Windows.Ink
{
    public sealed class Stroke
    {
    }
}

namespace System.ServiceModel.Web
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class WebGetAttribute : Attribute
    {
    }
}
