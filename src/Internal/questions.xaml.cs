using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace lifeClock
{
    public partial class questions : PhoneApplicationPage
    {
        public questions()
        {
            InitializeComponent();
        }

        private void getResultsButton_Click(object sender, RoutedEventArgs e)
        {
            //create variable to hold life expectancy, start with 78.3 years.
            double lifeAdjustment = 78.3;

            #region Gender
            //If male, subtract 3.3 years
            if (this.maleRadiobutton.IsChecked == true)
            {
                // The else branches below mean a missing choice is scored as the other option. For
                // example, if neither gender is checked, the score is female.
                lifeAdjustment = lifeAdjustment - 3.3;
            }
            //If female, add 2.8s years
            else
            {
                lifeAdjustment = lifeAdjustment + 2.8;
            }
            #endregion

            #region Geography
            //If one continent, add 2.6 years
            if (this.northAmericaRadiobutton.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment + 2.6;
            }
            //If another continent, subtract 2.8 years
            else if (this.southAmericaRadiobutton.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment - 2.8;
            }
            //If another continent, subtract 5.2 years
            else if (this.asiaRadiobutton.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment - 5.2;
            }
            //If another continent, add 3.8 years
            else if (this.europeRadiobutton.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment + 3.8;
            }
            //If another continent, subtract 13.1 years
            else 
            {
                // This branch runs for the last continent and also when none of the four above is
                // checked.
                lifeAdjustment = lifeAdjustment - 13.1;
            }
            #endregion

            #region Diet
            //If vegetarian, add 3.8 years
            if (this.vegetarianRadiobutton.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment + 3.8;
            }
            //If eat meat, subtract 0.8 years
            else
            {
                lifeAdjustment = lifeAdjustment - 0.8;
            }
            #endregion

            #region Smoke
            //If smokes, subtract 11 years
            if (this.tobaccoCheckbox.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment - 11;
            }
            #endregion

            #region Drink Alcohol
            //If drinks, subtract 0.3 years
            if (this.alcoholCheckbox.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment - 0.3;
            }
            #endregion

            #region Drug addiction
            //If drugs, subtract 21 years
            if (this.drugCheckbox.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment - 21;
            }
            #endregion

            #region Weight Category
            //If overweight, subtract 6.7 years
            if (this.overweightCheckbox.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment - 6.7;
            }
            //If obese, subtract 14.5 years
            if (this.obeseCheckbox.IsChecked == true)
            {
                // The two weight boxes are independent. If both are checked, both apply, for a
                // total of -21.2 years.
                lifeAdjustment = lifeAdjustment - 14.5;
            }
            #endregion

            #region Excersize
            //if excersizes, add 9.5 years
            if (this.exerciseRadiobutton.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment + 9.5;
            }
            //if no excersize, subtract 4 years
            else
            {
                lifeAdjustment = lifeAdjustment - 4;
            }
            #endregion

            #region Personality
            //if optimist, add 4.3 years
            if (this.optimisticRadiobutton.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment + 4.3;
            }
            //if pessimist, subtract 5.9 years
            else
            {
                lifeAdjustment = lifeAdjustment - 5.9;
            }
            #endregion

            #region Risk
            //if risky, subtract 2.3 years
            if (this.riskRadiobutton.IsChecked == true)
            {
                lifeAdjustment = lifeAdjustment - 2.3;
            }
            //if safe, add 0.9 years
            else
            {
                lifeAdjustment = lifeAdjustment + 0.9;
            }
            #endregion

            // Get birthday for years added.

            //If month was not entered, set to 1
            if (monthTextbox.Text == "Month")
            {
                // The placeholder is written back to the box, so the user sees the default that
                // was used.
                monthTextbox.Text = "1";
            }
            //If day was not entered, set to 1
            if (dayTextbox.Text == "Day")
            {
                dayTextbox.Text = "1";
            }
            //If year was not entered, set to 1900
            if (yearTextbox.Text == "Year")
            {
                yearTextbox.Text = "1900";
            }

            //Grab inputted birthday
            int birthYear = int.Parse(yearTextbox.Text);
            // DaysInMonth and the DateTime constructor need month 1 to 12 and a valid year. They
            // rely on the LostFocus handlers keeping the boxes in range.
            int birthMonth = int.Parse(monthTextbox.Text);
            int birthDay = int.Parse(dayTextbox.Text);
            // The day box only limits the value to 1 to 31. Here it is clamped to the month's real
            // length. For example, 31 for month 2 in 2001 becomes 28.
            birthDay = Math.Min(birthDay, DateTime.DaysInMonth(birthYear, birthMonth));

            //Create birth date
            DateTime birthDate = new DateTime (birthYear, birthMonth, birthDay);

            // Get years, months, and days added.
            int yearsAdded = Convert.ToInt32(lifeAdjustment); //Remove decimals
            // yearsAdded above comes from Convert.ToInt32, which rounds to the nearest whole year
            // rather than cutting off the decimals. A male in North America who is vegetarian,
            // exercises, is optimistic and avoids risk scores 96.1, which gives 96.
            int monthsAdded = 0;
            int daysAdded = 0;

            //add them to birthday
            int newYear = birthYear + yearsAdded;
            int newMonth = birthMonth + monthsAdded;
            int newDay = birthDay + daysAdded;
            // Clamping again is needed when the end year differs in leap status. For example, 29
            // February 2000 plus 79 years becomes 28 February 2079.
            newDay = Math.Min(newDay, DateTime.DaysInMonth(newYear, newMonth));

            // Month and day are never shifted, so the estimate always falls on the birthday in the
            // end year.
            DateTime finalTime = new DateTime(newYear, newMonth, newDay);

            // Get days left.
            TimeSpan timeLeft = finalTime - DateTime.Now;

            // Days counts whole days toward zero. It is negative once the estimated date has
            // passed, and the results page relies on that sign.
            string numberOfDays = timeLeft.Days.ToString();

            //Navigate to the results page, pass number of days left
            NavigationService.Navigate(new Uri(string.Format("/results.xaml?numberOfDays={0}", numberOfDays), UriKind.Relative));

        }

        /// <summary>
        /// Checks to make sure year is between 1900 and the current year
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void yearTextbox_LostFocus(object sender, RoutedEventArgs e)
        {
            //this is to handle incorrect inputs
            if (yearTextbox.Text == "Year")
            {
                yearTextbox.Text = "1900";
            }
            if (yearTextbox.Text == "")
            {
                yearTextbox.Text = "1900";
            }
            if (yearTextbox.Text.Contains("."))
            {
                // "1" is below 1900, so the range check below turns a decimal entry into 1900.
                yearTextbox.Text = "1";
            }

            // if years are greater than the current year or less than 1900, force it back to 1900
            int year;
            // If parsing fails, year stays 0. Since 0 is below 1900, any non-numeric text is also
            // reset.
            int.TryParse(yearTextbox.Text, out year);
            // The upper bound follows the device clock, so it moves forward each year.
            if (year > DateTime.Now.Year || year < 1900)
            {
                yearTextbox.Text = "1900";
            }
        }

        /// <summary>
        /// Checks to make sure month is between 1 and 12
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void monthTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            //this is to handle incorrect inputs
            if (monthTextbox.Text == "Month")
            {
                monthTextbox.Text = "1";
            }
            if (monthTextbox.Text == "")
            {
                monthTextbox.Text = "1";
            }
            if (monthTextbox.Text.Contains("."))
            {
                monthTextbox.Text = "1";
            }
            // if month greater than 12 or less than 1, force it back to 1
            int month;
            // If parsing fails, month stays 0, which the check below resets to 1.
            int.TryParse(monthTextbox.Text, out month);
            if (month > 12 || month < 1)
            {
                monthTextbox.Text = "1";
            }
        }

        /// <summary>
        /// Checks to make sure day is between 1 and 31
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dayTextbox_LostFocus(object sender, RoutedEventArgs e)
        {
            //this is to handle incorrect inputs
            if (dayTextbox.Text == "Day")
            {
                dayTextbox.Text = "1";
            }
            if (dayTextbox.Text == "")
            {
                dayTextbox.Text = "1";
            }
            if (dayTextbox.Text.Contains("."))
            {
                dayTextbox.Text = "1";
            }
            // if day greater than 31 or less than 1, force it back to 1
            int day;
            // If parsing fails, day stays 0, which the check below resets to 1. Month length is
            // handled later, when the results are computed.
            int.TryParse(dayTextbox.Text, out day);
            if (day > 31 || day < 1)
            {
                dayTextbox.Text = "1";
            }

        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {

        }

        //done so when each textbox is clicked, there is no start text and makes it easy for users
        private void monthTextbox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Any earlier entry is cleared on each focus, not just the placeholder. If the box is
            // left empty, LostFocus puts in the default.
            monthTextbox.Text = "";
        }

        private void dayTextbox_GotFocus(object sender, RoutedEventArgs e)
        {
            dayTextbox.Text = "";
        }

        private void yearTextbox_GotFocus(object sender, RoutedEventArgs e)
        {
            yearTextbox.Text = "";
        }
    }
}
