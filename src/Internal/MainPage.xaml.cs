/*
 * Hosts the main page, whose constructor only loads the layout defined in its markup.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace lifeClock
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
