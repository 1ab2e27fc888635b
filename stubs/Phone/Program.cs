// Stand-in for the Windows Phone 8 phone: starts the app as the phone does, shows what its RootVisual shows,
// one line an element, and takes commands from standard input: tap X, type X TEXT, back.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using lifeClock;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

public static class Program
{
    public static void Main()
    {
        var app = new App();
        PhoneApplicationService.Current.OnLaunching();
        XElement manifest = Xaml.Read(typeof(App).Assembly, "WMAppManifest.xml");
        string start = "/" + manifest.Descendants("DefaultTask").First().Attribute("NavigationPage").Value;
        if (!Run(app, () => app.RootFrame.Navigate(new Uri(start, UriKind.Relative))))
        {
            return;
        }
        while (true)
        {
            foreach (UIElement element in app.RootVisual.Tree())
            {
                string line = Line(element);
                if (line != null)
                {
                    Console.WriteLine(line);
                }
            }
            string command = Console.ReadLine();
            // Back on the first page, or the end of input, closes the app
            if (command == null || command == "back" && !app.RootFrame.CanGoBack)
            {
                break;
            }
            if (!Run(app, () => Do(app, command)))
            {
                return;
            }
        }
        PhoneApplicationService.Current.OnClosing();
    }

    static void Do(App app, string command)
    {
        string[] words = command.Split(' ', 3);
        string name = words[0] == "tap" ? command.Substring(4) : words.Length > 1 ? words[1] : "";
        UIElement target = app.RootVisual.Tree().FirstOrDefault(e => e.Name == name || Text(e) == name);
        if (words[0] == "back")
        {
            app.RootFrame.GoBack();
        }
        else if (words[0] == "tap" && target is ButtonBase button)
        {
            button.OnClick();
        }
        else if (words[0] == "type" && target is TextBox box)
        {
            box.Type(words.Length > 2 ? words[2] : "");
        }
        else
        {
            Console.WriteLine("Commands: tap X, type X TEXT, back");
        }
    }

    // An exception that a handler throws goes to Application.UnhandledException; unhandled, it ends the app
    static bool Run(App app, Action action)
    {
        try
        {
            action();
        }
        catch (Exception exception) when (!app.OnUnhandledException())
        {
            Console.WriteLine($"The app stopped: {exception.GetType().Name}: {exception.Message}");
            return false;
        }
        return true;
    }

    static string Line(UIElement element)
    {
        return element switch
        {
            PhoneApplicationPage page => $"== {page.GetType().Name} ==",
            TextBox box => $"[{box.Name}: {box.Text}]",
            RadioButton radio => (radio.IsChecked == true ? "(*) " : "( ) ") + radio.Content,
            CheckBox check => (check.IsChecked == true ? "[x] " : "[ ] ") + check.Content,
            ButtonBase button => $"<{button.Content}>",
            _ => Text(element)
        };
    }

    static string Text(UIElement element)
    {
        return element switch
        {
            TextBlock block => block.Text,
            ContentControl control => control.Content as string,
            _ => null
        };
    }
}
