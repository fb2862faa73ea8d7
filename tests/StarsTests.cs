/*
 * xunit tests for saving and loading the star list through the BirthStar.dat file in the working
 * directory. The tests check round trips across cultures, that a save replaces the file, and that
 * a load with no file gives an empty list. They also check that failures return null or keep the
 * old file, using the count of closed error boxes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Birthday_Stars
{
    // One class, so xunit runs these one after another over the shared BirthStar.dat.
    public class StarsTests : IDisposable
    {
        private readonly Timer timer = new Timer();
        /// <summary>
        /// The tests compare this count with the number of failures each one expects.
        /// </summary>
        private int boxes = 0;

        // The Error box is modal: the timer closes each one that opens and counts it.
        public StarsTests()
        {
            // File.Delete does not throw on a missing file, so every test starts with no saved
            // list.
            File.Delete("BirthStar.dat");
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                // Only one form closes per tick, so a second box waits for the next tick.
                if (Application.OpenForms.Count > 0)
                {
                    boxes++;
                    Application.OpenForms[0].Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        [Fact]
        public void SavedStarsLoadBackAndASaveRewritesTheFile()
        {
            DateTime birth = new DateTime(1990, 4, 14, 6, 30, 0);
            DateTime wedding = new DateTime(2015, 11, 2);
            // Saved under day-first regional settings, loaded under month-first ones.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            Stars.SaveStars(new List<BirthdayStar>
            {
                new BirthdayStar("Anbu", "மேஷம்", "அஸ்வினி", birth, true, wedding),
                new BirthdayStar("Kavya", "Rishabam", "Rohini", birth.AddDays(1), false)
            });
            // With dates stored as en-GB text such as 14/04/1990, en-US parsing would fail or swap
            // day and month; the equality asserts below rule that out.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            List<BirthdayStar> stars = Stars.GetStars();
            // The culture is put back before any assert can throw and leave it changed.
            CultureInfo.CurrentCulture = culture;
            Assert.Equal(2, stars.Count);
            Assert.Equal(new[] { "Anbu", "மேஷம்", "அஸ்வினி" }, new[] { stars[0].Name, stars[0].Rasi, stars[0].Natm });
            Assert.Equal(birth, stars[0].birthdt);
            Assert.True(stars[0].isWeddt);
            Assert.Equal(wedding, stars[0].weddt);
            Assert.Equal(new[] { "Kavya", "Rishabam", "Rohini" }, new[] { stars[1].Name, stars[1].Rasi, stars[1].Natm });
            Assert.Equal(birth.AddDays(1), stars[1].birthdt);
            Assert.False(stars[1].isWeddt);

            // One star must come back, so a save replaces the file rather than appending.
            Stars.SaveStars(new List<BirthdayStar> { stars[1] });
            stars = Stars.GetStars();
            Assert.Single(stars);
            Assert.Equal("Kavya", stars[0].Name);
            Assert.Equal(0, boxes);
        }

        [Fact]
        public void LoadWithNoFileGivesAnEmptyList()
        {
            Assert.Empty(Stars.GetStars());
        }

        [Fact]
        public void FailuresShowTheErrorBox()
        {
            // Text that is not a saved list makes loading fail, so it returns null and shows one
            // box.
            File.WriteAllText("BirthStar.dat", "no saved list here");
            Assert.Null(Stars.GetStars());
            Assert.Equal(1, boxes);

            // A failed save leaves the saved list as it was.
            Stars.SaveStars(new List<BirthdayStar> { new BirthdayStar("Kavya", "Rishabam", "Rohini", DateTime.Today, false) });
            // A null name is expected to make this save fail and open the second box.
            BirthdayStar nameless = new BirthdayStar(null, "Simmam", "Magam", DateTime.Today, false);
            Stars.SaveStars(new List<BirthdayStar> { nameless });
            Assert.Equal(2, boxes);
            Assert.Equal("Kavya", Stars.GetStars()[0].Name);
        }
    }
}
