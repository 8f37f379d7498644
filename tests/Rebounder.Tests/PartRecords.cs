using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Gartatia.Rebounder.Tests
{
    /// <summary>
    /// Builds part records by the InstrumentPartInfo20 widths (1358 characters; the simulator adds
    /// the "\n" terminator) and writes them to a records file for the instrument stand-in.
    /// </summary>
    static class PartRecords
    {
        /// <summary>
        /// One record: every area gets the same strength and pouring surface, area i's average is
        /// the mean of readings[i] (16 readings in tenths each), dated 2024-05-01, presumed 0000.
        /// </summary>
        public static string Build(string name, int strength, int deviation, int areaStrength, string pouringSurface, params int[][] readings)
        {
            int count = readings.Length;
            StringBuilder record = new StringBuilder();
            record.Append(name.PadRight(5)).Append(D(count, 3)).Append(D(count, 3)).Append("0001").Append("000");
            record.Append(PerArea(count, 3, i => pouringSurface));
            record.Append(PerArea(count, 3, i => "000"));
            record.Append(PerArea(count, 3, i => "002"));
            record.Append(D(strength, 4)).Append(D(deviation, 4));
            record.Append(PerArea(count, 4, i => D(readings[i].Sum() / 16, 4)));
            record.Append(PerArea(count, 4, i => D(areaStrength, 4)));
            record.Append("20240501").Append("0000").Append(new string('0', 16)).Append("16").Append("0").Append("0").Append("0200");
            record.Append(PerArea(count, 64, i => string.Concat(readings[i].Select(r => D(r, 4)))));
            return record.ToString();
        }

        /// <summary>
        /// 16 readings of the same value (tenths).
        /// </summary>
        public static int[] Same(int value)
        {
            return Enumerable.Repeat(value, 16).ToArray();
        }

        public static string WriteFile(params string[] records)
        {
            string file = Path.Combine(Path.GetTempPath(), "rebounder-parts-" + Guid.NewGuid().ToString("N") + ".parts");
            File.WriteAllLines(file, records);
            return file;
        }

        private static string D(int value, int width)
        {
            return value.ToString().PadLeft(width, '0');
        }

        private static string PerArea(int count, int width, Func<int, string> value)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < 16; i++) text.Append(i < count ? value(i) : new string('0', width));
            return text.ToString();
        }
    }
}
