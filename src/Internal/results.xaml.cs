/*
 * Shows the remaining days, read from the numberOfDays query value that the questions page sends,
 * and lets the user email the result or post it as a social status. The email button sends
 * whatever the two text blocks hold when it is pressed, so it relies on textBlock1_Loaded having
 * filled them first.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace lifeClock
{
    public partial class results : PhoneApplicationPage
    {
        public results()
        {
            InitializeComponent();
        }
        public void textBlock1_Loaded(object sender, RoutedEventArgs e)
        {
            string daysLeft = string.Empty;

            if (this.NavigationContext.QueryString.TryGetValue("numberOfDays", out daysLeft))
            {
                // Integer division truncates toward zero, so 10000 days gives 27 years and -400
                // days gives -1.
                string yearsLeft = (int.Parse(daysLeft) / 365).ToString();
                this.textBlock1.Text = string.Format("You have {0} days left to live!\nThat's about {1} years!", daysLeft, yearsLeft);
                // A negative count means the estimated end date has already passed, so the second
                // block reports those days as beaten odds.
                if (int.Parse(daysLeft) < 0)
                {
                    this.textBlock2.Text = "Wow! That's how many days you've beat the odds by, continue to stay healthy!";
                }
            }
        }

        private void textBlock2_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void emailButton_Click(object sender, RoutedEventArgs e)
        {
            //Activate email task
            EmailComposeTask emailTask = new EmailComposeTask();
            //set the subject, body of the email
            emailTask.Subject = "Results from the Life Calculator";
            // The body carries both result lines as they are currently displayed, followed by a
            // fixed sign-off.
            emailTask.Body = string.Format("{0}\n{1} \n \n This was sent from the Life Calculator app. http://lifecalc.example/app @SolnoVel",this.textBlock1.Text,this.textBlock2.Text);
            //send the email, the user can edit these before sending
            emailTask.Show();
        }

        private void socialButton_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Please note your social media accounts must be configured");

            string daysLeft = string.Empty;
            // The status uses the raw query value rather than the displayed text, and nothing is
            // shared when the value is absent.
            if (this.NavigationContext.QueryString.TryGetValue("numberOfDays", out daysLeft))
            {
                ShareStatusTask shareStatusTask = new ShareStatusTask();
                //show results in social media status
                shareStatusTask.Status = string.Format("I have {0} days left to live according to Life Calculator! http://lifecalc.example/app @SolnoVel", daysLeft);
                shareStatusTask.Show();
            }
        }
    }
}
