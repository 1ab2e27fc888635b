using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Microsoft.Phone.Controls;
using Xunit;

namespace lifeClock.Tests
{
    // Each test drives the app as the phone does: stubs/Phone's Main, with the commands a person types
    public class PhoneTests
    {
        /// <summary>
        /// Commands are joined with newlines, so Main reads one per ReadLine and gets null after
        /// the last, which closes the app. The console stays redirected after the call.
        /// </summary>
        static string Phone(params string[] commands)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(string.Join("\n", commands)));
            Program.Main();
            return output.ToString();
        }

        // The pages shown, in order
        static string[] Pages(string output)
        {
            // Multiline lets ^ and $ match at each line. The whole tree prints after every
            // command, so a page appears once per screen printed: "tap Questions", "back" gives
            // MainPage, questions, MainPage.
            return Regex.Matches(output, "^== (.*) ==$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
        }

        static string LastPage(string output)
        {
            // The screen printed after the final command, since Main stops at the end of input
            // without printing again.
            return output.Substring(output.LastIndexOf("== "));
        }

        [Fact]
        public void StartShowsMainPage()
        {
            string output = Phone();

            var frame = (PhoneApplicationFrame)Application.Current.RootVisual;
            Assert.Same(((App)Application.Current).RootFrame, frame);
            Assert.IsType<MainPage>(frame.Content);
            Assert.StartsWith("== MainPage ==\nLife Calculator\n", output);
        }

        [Fact]
        public void MenuLinksOpenEachPage()
        {
            string output = Phone("tap Questions", "back", "tap Scores", "back", "tap About");

            Assert.Equal(new[] { "MainPage", "questions", "MainPage", "scores", "MainPage", "about" }, Pages(output));
            Assert.Contains("Everyone starts at 78.3 years.", output);
        }

        /// <summary>
        /// First row: the adjustments sum to 25.1, so 103.4 years, truncated to 103. Second row:
        /// they sum to -39.2, giving 39 years.
        /// </summary>
        [Theory]
        [InlineData(new[] { "Female", "Europe", "Vegetarian", "I exercise", "Optimist", "Safe" },
            new[] { 2.8, 3.8, 3.8, 9.5, 4.3, 0.9 })]
        [InlineData(new[] { "Male", "Asia", "Meat eater", "Tobacco", "Overweight", "I don't exercise", "Pessimist", "Risk taker" },
            new[] { -3.3, -5.2, -0.8, -11, -6.7, -4, -5.9, -2.3 })]
        public void GetResultsShowsDaysLeft(string[] answers, double[] adjustments)
        {
            string output = Phone(new[] { "tap Questions", "type monthTextbox 6", "type dayTextbox 15", "type yearTextbox 1990" }
                .Concat(answers.Select(a => "tap " + a)).Append("tap Get results").ToArray());

            int days = (new DateTime(1990 + (int)(78.3 + adjustments.Sum()), 6, 15) - DateTime.Now).Days;
            // days / 365 is integer division, so 25000 days reads as 68 years; the blank line is
            // where a negative result shows the Wow line.
            Assert.Equal($"== results ==\nResults\nYou have {days} days left to live!\nThat's about {days / 365} years!\n\n<Email results>\n<Share>\n",
                LastPage(output));
        }

        [Fact]
        public void BirthdayBoxesMendEntries()
        {
            // Each tuple gives a box, the text typed into it, and what the box shows once it loses
            // focus; each entry runs on a fresh app.
            var entries = new[]
            {
                ("monthTextbox", "13", "1"), ("monthTextbox", "", "1"), ("dayTextbox", "1.5", "1"), ("dayTextbox", "40", "1"),
                ("yearTextbox", "1899", "1900"), ("yearTextbox", (DateTime.Now.Year + 1).ToString(), "1900"),
                ("yearTextbox", "19a0", "1900"), ("monthTextbox", "99999999999", "1"), ("dayTextbox", "x", "1")
            };
            foreach (var (box, typed, shown) in entries)
            {
                Assert.Contains($"[{box}: {shown}]", LastPage(Phone("tap Questions", $"type {box} {typed}")));
            }

            // Untouched boxes count as 1/1/1900; no answer checked: female, Africa, meat, no exercise, pessimist, safe
            string output = Phone("tap Questions", "tap Get results");
            // Trace: 78.3 + 2.8 - 13.1 - 0.8 - 4 - 5.9 + 0.9 = 58.2, truncated to 58, so the end
            // falls at the start of 1958 and days is negative.
            int days = (new DateTime(1900 + (int)(78.3 + 2.8 - 13.1 - 0.8 - 4 - 5.9 + 0.9), 1, 1) - DateTime.Now).Days;
            Assert.Contains($"You have {days} days left to live!", LastPage(output));
        }

        [Fact]
        public void ResultBelowZeroShowsWowLine()
        {
            string output = LastPage(Phone("tap Questions", "tap Drugs", "type yearTextbox 1930", "tap Get results"));

            Assert.Matches("You have -[0-9]+ days left to live!", output);
            Assert.Contains("\nWow! That's how many days you've beat the odds by, continue to stay healthy!\n", output);
        }

        [Fact]
        public void EmailHoldsShownResult()
        {
            string output = Phone("tap Questions", "tap Get results", "tap Email results");

            Match shown = Regex.Match(output, "== results ==\nResults\n(You have .*\n.*)\n(Wow!.*)\n");
            Assert.True(shown.Success);
            Assert.Contains($"[Email] Subject: Results from the Life Calculator\n{shown.Groups[1]}\n{shown.Groups[2]} \n \n This was sent", output);
        }

        [Fact]
        public void ShareStatusHoldsDaysLeft()
        {
            // A 1990 birth year keeps the count positive, which the pattern below needs, since
            // [0-9]+ does not match a minus sign.
            string output = Phone("tap Questions", "type yearTextbox 1990", "tap Get results", "tap Share");

            string days = Regex.Match(output, "You have ([0-9]+) days").Groups[1].Value;
            Assert.Contains("[Message] Please note your social media accounts must be configured\n"
                + $"[Status] I have {days} days left to live according to Life Calculator!", output);
        }

        [Fact]
        public void AboutBackButtonReturns()
        {
            // "tap Back" taps the About page's Back button by its text; the phone's own command is
            // a lowercase back on its own.
            Assert.Equal(new[] { "MainPage", "about", "MainPage" }, Pages(Phone("tap About", "tap Back")));
        }
    }
}
