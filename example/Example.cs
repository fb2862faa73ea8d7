/*
 * Adds one star from the command-line arguments to the saved list when at least four are given,
 * saves the whole list, then prints every star as a comma-separated line.
 */
using System;
using System.Collections.Generic;

namespace Birthday_Stars
{
    public class Example
    {
        public static void Main(string[] args)
        {
            List<BirthdayStar> stars = Stars.GetStars();
            // A null list means loading failed, so nothing is added, saved or printed.
            if (stars == null)
            {
                return;
            }
            if (args.Length >= 4)
            {
                DateTime birth = Convert.ToDateTime(args[3]);
                // Only exactly five arguments record a wedding date; six or more fall to the else
                // branch and the extras are dropped.
                if (args.Length == 5)
                {
                    stars.Add(new BirthdayStar(args[0], args[1], args[2], birth, true, Convert.ToDateTime(args[4])));
                }
                else
                {
                    stars.Add(new BirthdayStar(args[0], args[1], args[2], birth, false));
                }
                Stars.SaveStars(stars);
            }
            foreach (BirthdayStar s in stars)
            {
                string line = s.Name + ", " + s.Rasi + ", " + s.Natm + ", " + s.birthdt.ToShortDateString();
                if (s.isWeddt == true)
                {
                    line += ", " + s.weddt.ToShortDateString();
                }
                Console.WriteLine(line);
            }
        }
    }
}
