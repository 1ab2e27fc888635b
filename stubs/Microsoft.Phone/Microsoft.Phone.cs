// Stand-in for the Windows Phone 8 SDK's Microsoft.Phone: page, frame, app service; tasks print what the phone shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    /// <summary>
    /// This class derives from ContentControl, so pages get no OnNavigatedTo or OnNavigatedFrom
    /// calls. The SDK's page is a Page and receives them on each navigation.
    /// </summary>
    public class PhoneApplicationPage : ContentControl
    {
        // The frame serves as the page's navigation service
        public PhoneApplicationFrame NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack => backStack.Count > 0;

        // "/results.xaml?numberOfDays=123": the app's view results.xaml, with that query
        public bool Navigate(Uri source)
        {
            // Navigation finishes here before Navigate returns, with the page built and Navigated
            // raised; on the phone it finishes after the call returns.
            string[] parts = source.OriginalString.Split('?', 2);
            Assembly app = Application.Current.GetType().Assembly;
            XElement view = Xaml.Read(app, parts[0].TrimStart('/'));
            if (view == null)
            {
                var failed = new NavigationFailedEventArgs();
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled)
                {
                    throw new InvalidOperationException("No page at " + source);
                }
                return false;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(app.GetType(view.Attribute(Xaml.X + "Class").Value));
            page.NavigationContext = new NavigationContext(parts.Length == 2 ? parts[1] : "");
            page.NavigationService = this;
            if (Content != null)
            {
                backStack.Push((PhoneApplicationPage)Content);
            }
            Show(page);
            return true;
        }

        public void GoBack()
        {
            Show(backStack.Pop());
        }

        void Show(PhoneApplicationPage page)
        {
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs());
            foreach (UIElement element in page.Tree())
            {
                element.OnLoaded();
            }
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        /// <summary>
        /// Only Disabled is declared; the SDK's enum also has Enabled.
        /// </summary>
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    // The phone raises Launching at start and Closing at the end; it never sends the app to the background
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
#pragma warning disable CS0067
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
#pragma warning restore CS0067
        public event EventHandler<ClosingEventArgs> Closing;

        internal void OnLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void OnClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        public string Subject { get; set; }
        public string Body { get; set; }

        public void Show()
        {
            Console.WriteLine($"[Email] Subject: {Subject}\n{Body}");
        }
    }

    public class ShareStatusTask
    {
        public string Status { get; set; }

        public void Show()
        {
            Console.WriteLine("[Status] " + Status);
        }
    }
}
