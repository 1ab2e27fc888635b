/*
 * Defines a page with no behavior beyond loading its markup-defined layout in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace lifeClock
{
    public partial class scores : PhoneApplicationPage
    {
        public scores()
        {
            InitializeComponent();
        }
    }
}
