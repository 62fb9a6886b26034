/*
 * Counts, for each row of a space-separated input file after its first fourteen lines, the values
 * above an integer threshold. Each count becomes a percentage capped at 100, and the results go to
 * a result file after a one-line header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace calc_DA
{
    class Program
    {
        static void Main(string[] args)
        {
            string filepath;
            filepath = args[0];
            // args[0] is the input path and args[1] the threshold.
            int threshold = Int32.Parse(args[1]);
            List<double> daylightAutonomy = new List<double> { };

            StreamReader ill_file = new StreamReader(filepath);
            int j = 0;
            while (!ill_file.EndOfStream)
            {
                string line = ill_file.ReadLine();

                // j counts lines read, so rows 0 to 13 are skipped.
                if (j >= 14)
                {
                    string[] linearr = line.Trim().Split(' ');

                    List<double> passfail = new List<double> { };
                    foreach (string val in linearr)
                    {
                        if (Double.Parse(val, System.Globalization.CultureInfo.InvariantCulture) > threshold)
                        {
                            passfail.Add(1);
                        }
                        else
                        {
                            passfail.Add(0);
                        }
                    }
                    // Sum is a double, so the division keeps fractions: 3000 passing values give
                    // 3000/8760*2*100 ≈ 68.49, and 4380 or more reach 100.
                    if ((passfail.Sum() / 8760 * 2 * 100) < 100)
                    {
                        daylightAutonomy.Add(passfail.Sum() / 8760 * 2 * 100);
                    }
                    else
                    {
                        daylightAutonomy.Add(100);
                    }

                }
                j = j + 1;
            }

            // For example, room.ill with threshold 300 becomes room_DA_300.res.
            string filename = filepath.Replace(".ill", "_DA_" + threshold.ToString() + ".res");
            using (StreamWriter resfile = File.CreateText(filename))
            {
                resfile.WriteLine("Daylight Autonomy " + threshold.ToString() + " lux, " + filepath + ", " + DateTime.Now.ToString());
            }
            // CreateText above truncated the file, so these rows follow the header in input row
            // order.
            using (StreamWriter resfile = File.AppendText(filename))
            {
                for (int i = 0; i < daylightAutonomy.Count; i++)
                {
                    resfile.WriteLine(Math.Round(daylightAutonomy[i], 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
            
                }
            }

        }
    }
}
