/*
 * Keeps a list of person records, each with a name, two text fields, a birth date and an optional
 * wedding date, and stores the list in a binary file in the working directory. SaveStars writes
 * each record as a run of length-prefixed strings, and GetStars reads them back in the same field
 * order. The wedding date is written only when its flag is true, so the flag decides whether a
 * record has five or six strings. Failures show a message box instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Birthday_Stars
{
    public class BirthdayStar
    {
        public string Name { get; set; }
        public string Rasi { get; set; }
        public string Natm { get; set; }
        /// <summary>
        /// weddt holds meaningful data only when isWeddt is true; otherwise it is never saved and
        /// keeps its default value.
        /// </summary>
        public DateTime birthdt, weddt;
        public bool isWeddt;
        
        public BirthdayStar()
        {
        }

        public BirthdayStar(string name, string rasi, string natm, DateTime birth,bool isWeddt, DateTime wed)
        {
            this.Name = name;
            this.Rasi = rasi;
            this.Natm = natm;
            this.birthdt = birth;
            this.isWeddt = isWeddt;
            this.weddt = wed;
        }
        /// <summary>
        /// This overload leaves weddt at its default, and the save step skips it only if isWeddt is
        /// false.
        /// </summary>
        public BirthdayStar(string name, string rasi, string natm, DateTime birth,bool isWeddt)
        {
            this.Name = name;
            this.Rasi = rasi;
            this.Natm = natm;
            this.birthdt = birth;
            this.isWeddt = isWeddt;
        }

    }

    public class Stars
    {
        /// <summary>
        /// A relative name, so the file is found through the process's current directory.
        /// </summary>
        private const string path = "BirthStar.dat";
        public static List<BirthdayStar> GetStars()
        {
            try
            {
                using (BinaryReader br = new BinaryReader(new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read)))
                {
                    List<BirthdayStar> st = new List<BirthdayStar>();
                    // Each pass reads one whole record; a record cut short throws, and the catch
                    // below discards the entire list.
                    while (br.PeekChar() != -1)
                    {
                        BirthdayStar s = new BirthdayStar();
                        s.Name = br.ReadString();
                        s.Rasi = br.ReadString();
                        s.Natm = br.ReadString();
                        // Dates and the flag are stored as strings, so they are parsed with the
                        // invariant culture they were written in, whatever the regional settings.
                        s.birthdt = Convert.ToDateTime(br.ReadString(), CultureInfo.InvariantCulture);
                        // Parses the "True" or "False" text that bool.ToString wrote.
                        s.isWeddt = Convert.ToBoolean(br.ReadString());
                        if (s.isWeddt == true)
                        {
                            s.weddt = Convert.ToDateTime(br.ReadString(), CultureInfo.InvariantCulture);
                        }
                        st.Add(s);
                    }
                    br.Close();
                    return st;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error");
                // Callers get null rather than an empty list on any error, so they must check for
                // it.
                return null;
            }
        }
        public static void SaveStars(List<BirthdayStar> stars)
        {
            try
            {
                // The list is written to memory first, so a failed record leaves the file as it
                // was; then the whole list rewrites the file on every save.
                using (BinaryWriter bw = new BinaryWriter(new MemoryStream()))
                {
                    // Field order here must match the read order in GetStars exactly, or every
                    // later record is misread.
                    foreach (BirthdayStar s in stars)
                    {
                        bw.Write(s.Name);
                        bw.Write(s.Rasi);
                        bw.Write(s.Natm);
                        bw.Write(s.birthdt.ToString(CultureInfo.InvariantCulture));
                        bw.Write(s.isWeddt.ToString());
                        if (s.isWeddt == true)
                        {
                            bw.Write(s.weddt.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                    File.WriteAllBytes(path, ((MemoryStream)bw.BaseStream).ToArray());
                    bw.Close();
                }
            }
            catch 
            {
                // The method returns normally after an error, so callers cannot tell the save
                // failed.
                MessageBox.Show("Error");
            }
        }
    }
}
