using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Birthday_Stars
{
    public class BirthdayStar
    {
        public string Name { get; set; }
        public string Rasi { get; set; }
        public string Natm { get; set; }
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
        /// The path is relative, so the file is resolved against the current working directory.
        /// </summary>
        private const string path = "BirthStar.dat";
        public static List<BirthdayStar> GetStars()
        {
            try
            {
                using (BinaryReader br = new BinaryReader(new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read)))
                {
                    List<BirthdayStar> st = new List<BirthdayStar>();
                    // Each record is read as Name, Rasi, Natm, birth date, flag, then the wedding
                    // date only when the flag is true. This order must match SaveStars exactly, or
                    // later records are misread. The loop stops when PeekChar returns -1 at end of
                    // stream.
                    while (br.PeekChar() != -1)
                    {
                        BirthdayStar s = new BirthdayStar();
                        s.Name = br.ReadString();
                        s.Rasi = br.ReadString();
                        s.Natm = br.ReadString();
                        // Dates and the flag are stored as strings, so they are parsed with the
                        // current culture used when they were written.
                        s.birthdt = Convert.ToDateTime(br.ReadString());
                        s.isWeddt = Convert.ToBoolean(br.ReadString());
                        if (s.isWeddt == true)
                        {
                            s.weddt = Convert.ToDateTime(br.ReadString());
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
                // Callers get null, not an empty list, after any read or parse error.
                return null;
            }
        }
        public static void SaveStars(List<BirthdayStar> stars)
        {
            try
            {
                // FileMode.Create truncates the file, so the whole list is rewritten on every
                // save.
                using (BinaryWriter bw = new BinaryWriter(new FileStream(path, FileMode.Create, FileAccess.Write)))
                {
                    foreach (BirthdayStar s in stars)
                    {
                        bw.Write(s.Name);
                        bw.Write(s.Rasi);
                        bw.Write(s.Natm);
                        bw.Write(s.birthdt.ToString());
                        bw.Write(s.isWeddt.ToString());
                        // Skipping the wedding date when the flag is false keeps the layout
                        // GetStars expects.
                        if (s.isWeddt == true)
                        {
                            bw.Write(s.weddt.ToString());
                        }
                    }
                    bw.Close();
                }
            }
            catch 
            {
                MessageBox.Show("Error");
            }
        }
    }
}
