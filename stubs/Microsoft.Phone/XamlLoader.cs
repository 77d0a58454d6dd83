// Stands in for the phone's framework: the XAML reader behind Application.LoadComponent. It builds
// the elements, names, events and properties that the stand-in models and passes over the rest
// (layout, styles, theme resources), which belong to the phone's renderer.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        internal static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        const string Component = ";component/";

        /// <summary>
        /// Reads a XAML file that the build step embedded in the assembly under its path in the
        /// project.
        /// </summary>
        internal static XElement Read(Assembly assembly, string path)
        {
            Stream stream = assembly.GetManifestResourceStream(path.TrimStart('/'));
            if (stream == null)
                throw new InvalidOperationException("No XAML at " + path + " in " + assembly.GetName().Name + ".");
            using (stream)
                return XElement.Load(stream);
        }

        /// <summary>
        /// Builds the XAML at "/Assembly;component/File.xaml" onto the component, its root.
        /// </summary>
        internal static void Load(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString.TrimStart('/');
            int split = path.IndexOf(Component);
            Assembly assembly = Assembly.Load(path.Substring(0, split));
            Build(Read(assembly, path.Substring(split + Component.Length)), component, component);
        }

        static void Build(XElement element, object target, object root)
        {
            foreach (XAttribute attribute in element.Attributes())
                Set(element, attribute, target, root);
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains("."))
                {
                    // A property element: a collection gets the children; others are layout.
                    PropertyInfo property = target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1));
                    // A property element that is not a list property of the target is ignored
                    // here. The phone's parser sets any such property.
                    IList list = property == null ? null : property.GetValue(target, null) as IList;
                    if (list != null)
                        foreach (XElement item in child.Elements())
                            list.Add(Create(item, root));
                }
                else if (target is Panel)
                    ((Panel)target).Children.Add((FrameworkElement)Create(child, root));
                else
                    ((ContentControl)target).Content = Create(child, root);
            }
        }

        static object Create(XElement element, object root)
        {
            Type type = TypeOf(element.Name);
            if (type == null)
                throw new InvalidOperationException("The XAML element " + element.Name + " names no known type.");
            object created = Activator.CreateInstance(type);
            Build(element, created, root);
            return created;
        }

        /// <summary>
        /// The presentation namespace holds System.Windows and System.Windows.Controls;
        /// "clr-namespace:X;assembly=Y" names the namespace X of the assembly Y.
        /// </summary>
        static Type TypeOf(XName name)
        {
            if (name.Namespace == Presentation)
            {
                Assembly framework = typeof(Application).Assembly;
                return framework.GetType("System.Windows.Controls." + name.LocalName)
                    ?? framework.GetType("System.Windows." + name.LocalName);
            }
            string[] parts = name.NamespaceName.Split(';');
            if (parts.Length != 2 || !parts[0].StartsWith("clr-namespace:") || !parts[1].StartsWith("assembly="))
                return null;
            Assembly assembly = Assembly.Load(parts[1].Substring("assembly=".Length));
            return assembly.GetType(parts[0].Substring("clr-namespace:".Length) + "." + name.LocalName);
        }

        static void Set(XElement element, XAttribute attribute, object target, object root)
        {
            string name = attribute.Name.LocalName, value = attribute.Value;
            // Values in braces, such as {StaticResource …} or {Binding …}, are skipped, so those
            // properties keep their defaults. The phone's own XAML parser resolves these markup
            // extensions.
            if (attribute.IsNamespaceDeclaration || value.StartsWith("{"))
                return;
            if (attribute.Name.Namespace == Xaml)
            {
                if (name == "Name")
                {
                    ((FrameworkElement)target).Name = value;
                    ((FrameworkElement)root).names[value] = target;
                }
                return;
            }
            int dot = name.IndexOf('.');
            if (dot >= 0)
            {
                // An attached property, Owner.Prop, goes to the static Owner.SetProp.
                XNamespace ns = attribute.Name.Namespace == XNamespace.None ? element.GetDefaultNamespace() : attribute.Name.Namespace;
                Type owner = TypeOf(ns + name.Substring(0, dot));
                MethodInfo setter = owner == null ? null : owner.GetMethod("Set" + name.Substring(dot + 1));
                if (setter != null)
                    setter.Invoke(null, new object[] { target, Convert(value, setter.GetParameters()[1].ParameterType) });
                return;
            }
            EventInfo handled = target.GetType().GetEvent(name);
            if (handled != null)
            {
                MethodInfo handler = root.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (handler == null)
                    throw new InvalidOperationException(root.GetType() + " has no handler " + value + " for " + name + ".");
                handled.AddEventHandler(target, handler.CreateDelegate(handled.EventHandlerType, root));
                return;
            }
            PropertyInfo property = target.GetType().GetProperty(name);
            // An attribute that names no writable property is passed over silently; the phone's
            // parser rejects an unknown attribute with a parse error.
            if (property != null && property.CanWrite)
                property.SetValue(target, Convert(value, property.PropertyType), null);
        }

        static object Convert(string value, Type type)
        {
            if (type == typeof(object) || type == typeof(string))
                return value;
            if (type.IsEnum)
                return Enum.Parse(type, value);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
