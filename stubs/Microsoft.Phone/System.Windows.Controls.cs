// Stand-in for Silverlight's System.Windows.Controls on Windows Phone 8: the controls that the views use.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows.Controls
{
    public class Control : UIElement
    {
    }

    public class ContentControl : Control
    {
        object content;

        public object Content
        {
            get { return content; }
            set
            {
                content = value;
                if (value is UIElement shown)
                {
                    shown.Parent = this;
                }
            }
        }

        /// <summary>
        /// Content that is not a UIElement, such as a string, yields no element here; Silverlight
        /// presents it through a generated text element.
        /// </summary>
        internal override IEnumerable<UIElement> Shown => new[] { Content }.OfType<UIElement>();
    }

    public class Panel : UIElement
    {
        /// <summary>
        /// Adding to this list does not set the child's Parent, unlike Silverlight's children
        /// collection; Xaml.Apply sets it itself.
        /// </summary>
        public List<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<UIElement> Shown => Children;
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : UIElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
        public event EventHandler<RoutedEventArgs> GotFocus;
        public event EventHandler<RoutedEventArgs> LostFocus;

        // A tap in the box, the text typed, then a tap elsewhere
        internal void Type(string text)
        {
            GotFocus?.Invoke(this, new RoutedEventArgs());
            Text = text;
            LostFocus?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class ButtonBase : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        internal virtual void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    public class HyperlinkButton : ButtonBase
    {
        public Uri NavigateUri { get; set; }

        // Navigates the frame that shows this link
        internal override void OnClick()
        {
            base.OnClick();
            UIElement frame = Parent;
            while (!(frame is PhoneApplicationFrame))
            {
                frame = frame.Parent;
            }
            ((PhoneApplicationFrame)frame).Navigate(NavigateUri);
        }
    }

    public class ToggleButton : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;
    }

    public class CheckBox : ToggleButton
    {
        internal override void OnClick()
        {
            IsChecked = IsChecked != true;
            base.OnClick();
        }
    }

    // With no group name, the radio buttons of one panel are one group
    public class RadioButton : ToggleButton
    {
        internal override void OnClick()
        {
            foreach (RadioButton other in ((Panel)Parent).Children.OfType<RadioButton>())
            {
                other.IsChecked = other == this;
            }
            base.OnClick();
        }
    }
}
