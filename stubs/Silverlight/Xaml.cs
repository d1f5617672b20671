// Stands in for the Silverlight plug-in's XAML parser and data binding.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace System.Windows
{
    internal sealed class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private readonly object component;
        private readonly List<object> created = new List<object>();

        // The component is the object whose methods the events name.
        internal Xaml(object component)
        {
            this.component = component;
        }

        internal static XElement Read(Assembly assembly, string path)
        {
            Stream stream = assembly.GetManifestResourceStream(path.TrimStart('/'));
            if (stream == null)
                throw new InvalidOperationException("No XAML is found at " + path + ".");
            using (stream)
            {
                return XDocument.Load(stream).Root;
            }
        }

        internal static object Convert(string value, Type type)
        {
            if (type == typeof(Uri))
                return new Uri(value, UriKind.RelativeOrAbsolute);
            // Values pass through Convert.ChangeType with the invariant culture, whereas
            // Silverlight's parser applies the target type's converter, so text that Silverlight
            // accepts, such as a brush colour or a thickness, is not turned into its type here.
            return type == typeof(object) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        // The root element stands for the component itself; its data sources load once it is built.
        internal void Load(XElement root)
        {
            Fill(component, root, component as FrameworkElement);
            foreach (DomainDataSource source in created.OfType<DomainDataSource>().Where(s => s.AutoLoad))
                source.Load();
        }

        internal object Create(XElement element, FrameworkElement scope)
        {
            Type type = TypeOf(element.Name);
            if (type == typeof(DataTemplate))
                return new DataTemplate(element.Elements().First(), component);
            object created = Activator.CreateInstance(type);
            this.created.Add(created);
            Fill(created, element, scope);
            return created;
        }

        private static Type TypeOf(XName name)
        {
            string space = name.NamespaceName;
            string[] names = space.StartsWith("clr-namespace:")
                ? new[] { space.Substring(14).Split(';')[0] + "." + name.LocalName }
                : new[] { "System.Windows.Controls." + name.LocalName, "System.Windows." + name.LocalName };
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => names.Select(n => a.GetType(n))).FirstOrDefault(t => t != null);
            if (type == null)
                throw new InvalidOperationException("The element " + name.LocalName + " is unknown.");
            return type;
        }

        // Attributes set the properties and events the object has; the rest (looks, resources)
        // are passed over.
        private void Fill(object target, XElement element, FrameworkElement scope)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == X + "Name" && scope != null)
                    scope.names[attribute.Value] = target;
                else if (attribute.Name.Namespace == XNamespace.None)
                    Set(target, attribute.Name.LocalName, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                int dot = child.Name.LocalName.IndexOf('.');
                if (dot < 0)
                {
                    AddContent(target, Create(child, scope));
                    continue;
                }
                // A property element that names a property the type lacks is skipped together with
                // its content, whereas Silverlight's parser rejects it.
                PropertyInfo property = target.GetType().GetProperty(child.Name.LocalName.Substring(dot + 1));
                foreach (XElement value in property == null ? Enumerable.Empty<XElement>() : child.Elements())
                {
                    if (property.GetValue(target) is IList list)
                        list.Add(Create(value, scope));
                    else
                        property.SetValue(target, Create(value, scope));
                }
            }
        }

        private void Set(object target, string name, string value)
        {
            EventInfo handler = target.GetType().GetEvent(name);
            if (handler != null)
            {
                MethodInfo method = component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                handler.AddEventHandler(target, method.CreateDelegate(handler.EventHandlerType, component));
                return;
            }
            PropertyInfo property = target.GetType().GetProperty(name);
            // An attribute that matches no event or property is ignored here, whereas
            // Silverlight's XAML parser raises a XamlParseException for it.
            if (property == null)
                return;
            if (value.StartsWith("{Binding"))
                ((FrameworkElement)target).bindings[name] = new Binding(value);
            else
                property.SetValue(target, Convert(value, property.PropertyType));
        }

        private static void AddContent(object target, object content)
        {
            if (content is FrameworkElement element)
                element.Parent = target as FrameworkElement;
            if (target is Panel panel)
                panel.Children.Add((UIElement)content);
            else if (target is ContentControl control)
                control.Content = content;
            else if (target is UriMapper mapper)
                mapper.UriMappings.Add((UriMapping)content);
        }
    }

    // {Binding Path, ElementName=..., StringFormat=...}, read against the DataContext or the named element.
    internal sealed class Binding
    {
        private readonly string path = "";
        private readonly string elementName;
        private readonly string stringFormat;

        internal Binding(string markup)
        {
            foreach (string part in markup.Substring(8, markup.Length - 9).Split(','))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                string value = pair[pair.Length - 1].Trim().Replace("\\{", "{").Replace("\\}", "}");
                // Only Path, ElementName and StringFormat are kept; other settings such as Mode or
                // Converter are dropped, while Silverlight's Binding applies them.
                switch (pair.Length == 1 ? "Path" : pair[0].Trim())
                {
                    case "Path":
                        path = value;
                        break;
                    case "ElementName":
                        elementName = value;
                        break;
                    case "StringFormat":
                        stringFormat = value;
                        break;
                }
            }
        }

        internal object Evaluate(FrameworkElement target)
        {
            object value = elementName != null ? target.FindName(elementName) : target.DataContext;
            foreach (string name in path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                value = value?.GetType().GetProperty(name).GetValue(value);
            return stringFormat == null ? value : string.Format(CultureInfo.InvariantCulture, stringFormat, value);
        }
    }
}
