// Stand-in for Silverlight's System.Windows.Navigation on Windows Phone 8.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Navigation
{
    public class NavigationContext
    {
        // "numberOfDays=123&a=b"
        internal NavigationContext(string query)
        {
            QueryString = query.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('='))
                .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));
        }

        public IDictionary<string, string> QueryString { get; }
    }

    /// <summary>
    /// Carries no Uri or Content, unlike Silverlight's.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }
}
