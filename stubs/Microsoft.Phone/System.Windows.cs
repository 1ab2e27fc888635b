// Stand-in for Silverlight's System.Windows on Windows Phone 8: the application, elements, message box, and
// LoadComponent, which reads a view (.xaml) embedded in the app at run time.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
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
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Raises UnhandledException; true when a handler marked it handled
        internal bool OnUnhandledException()
        {
            // These args carry no ExceptionObject, unlike Silverlight's, so handlers cannot see
            // which exception was thrown.
            var e = new ApplicationUnhandledExceptionEventArgs();
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        // "/lifeClock;component/MainPage.xaml": the view MainPage.xaml embedded in the assembly lifeClock
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Xaml.Apply(component, component, Xaml.Read(Assembly.Load(parts[0]), parts[1]));
        }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        /// <summary>
        /// Only stored; the phone draws frame-rate counters when this is true.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
        internal UIElement Parent;
        public string Name { get; set; }
        public event EventHandler<RoutedEventArgs> Loaded;

        public object FindName(string name)
        {
            return Tree().FirstOrDefault(e => e.Name == name);
        }

        // This element and every element it shows, in order
        internal IEnumerable<UIElement> Tree()
        {
            return new[] { this }.Concat(Shown.SelectMany(e => e.Tree()));
        }

        internal virtual IEnumerable<UIElement> Shown => Enumerable.Empty<UIElement>();

        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public static class MessageBox
    {
        /// <summary>
        /// Returns nothing, while Silverlight's Show returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("[Message] " + messageBoxText);
        }
    }

    // Reads views: the root's attributes apply to the page or app itself, event attributes hook its handlers
    internal static class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The view embedded under that name, or null
        internal static XElement Read(Assembly assembly, string name)
        {
            using Stream stream = assembly.GetManifestResourceStream(name);
            return stream == null ? null : XElement.Load(stream);
        }

        internal static void Apply(object target, object component, XElement element)
        {
            foreach (XAttribute a in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != X + "Class"))
            {
                string name = a.Name == X + "Name" ? "Name" : a.Name.LocalName;
                EventInfo e = target.GetType().GetEvent(name);
                if (e != null)
                {
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, a.Value));
                }
                else
                {
                    PropertyInfo p = target.GetType().GetProperty(name);
                    Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    // Values go through Uri or Convert.ChangeType only, so markup extensions such
                    // as {Binding} and Silverlight's type converters are not applied.
                    p.SetValue(target, type == typeof(Uri) ? new Uri(a.Value, UriKind.RelativeOrAbsolute)
                        : Convert.ChangeType(a.Value, type, CultureInfo.InvariantCulture));
                }
            }
            foreach (XElement child in element.Elements())
            {
                // <Application.ApplicationLifetimeObjects> fills that list; other children are shown
                string[] property = child.Name.LocalName.Split('.');
                if (property.Length == 2)
                {
                    var list = (IList)target.GetType().GetProperty(property[1]).GetValue(target);
                    foreach (XElement item in child.Elements())
                    {
                        list.Add(Create(item, component));
                    }
                }
                else if (target is Panel panel)
                {
                    var shown = (UIElement)Create(child, component);
                    panel.Children.Add(shown);
                    shown.Parent = panel;
                }
                else
                {
                    ((ContentControl)target).Content = Create(child, component);
                }
            }
        }

        // The default namespace holds System.Windows.Controls; "clr-namespace:N;assembly=A" holds N in A
        static object Create(XElement element, object component)
        {
            string[] ns = element.Name.NamespaceName.Split(';');
            string type = ns.Length == 2 ? $"{ns[0].Substring(14)}.{element.Name.LocalName}, {ns[1].Substring(9)}"
                : "System.Windows.Controls." + element.Name.LocalName;
            object created = Activator.CreateInstance(Type.GetType(type, true));
            Apply(created, component, element);
            return created;
        }
    }
}

// Imported by the files, used by none: a namespace reaches them only through a type
namespace System.Windows.Ink
{
    internal class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Storyboard
    {
    }
}
