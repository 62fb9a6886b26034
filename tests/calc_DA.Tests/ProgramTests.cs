/*
 * Runs the calc_DA program's entry point by reflection on a generated illuminance file, then
 * checks the per-row daylight autonomy file it writes.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace calc_DA.Tests
{
    public class ProgramTests
    {
        static string Row(int above, string rest)
        {
            // Builds one sensor row of 8760 space-separated hourly values: the first `above` are
            // 301, the rest are `rest`.
            return string.Join(" ", Enumerable.Repeat("301", above).Concat(Enumerable.Repeat(rest, 8760 - above)));
        }

        [Fact]
        public void WritesDaylightAutonomyPerSensorRow()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string ill = Path.Combine(dir, "room.ill");
            // 14 header lines; rows: every hour above, every hour at the threshold, 1095 hours (a quarter of 8760 / 2) above
            File.WriteAllLines(ill, Enumerable.Range(1, 14).Select(i => "#header " + i)
                .Append(Row(8760, "0")).Append(Row(0, "300")).Append(Row(1095, "0")));

            // The argument array is wrapped in object[] because the entry point takes one string[]
            // parameter.
            Assembly.Load("calc_DA").EntryPoint.Invoke(null, new object[] { new[] { ill, "300" } });

            // The expected name is input base name plus threshold: room.ill with 300 gives
            // room_DA_300.res.
            string[] res = File.ReadAllLines(Path.Combine(dir, "room_DA_300.res"));
            Assert.StartsWith("Daylight Autonomy 300 lux, " + ill + ", ", res[0]);
            // The row held at exactly 300 expects 0, so only values above the threshold count.
            Assert.Equal(new[] { "100", "0", "25" }, res.Skip(1));
        }
    }
}
