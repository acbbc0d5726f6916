/*
 * Holds clock and calendar fields in mutable properties and renders them as text. Every threshold,
 * index, pad width and format string comes from EmbeddedData.ReadInt or
 * StringResources.ReadString, so the output depends on those tables.
 */
namespace App
{
    public sealed class TimeStamp
    {
        /// <summary>
        /// GetSeason casts integers read from the data table to this type, so an integer outside 0
        /// to 3 gives an unnamed value.
        /// </summary>
        public enum Season
        {
            Spring = 0,
            Summer = 1,
            Autumn = 2,
            Winter = 3
        }
        private int hour;

        private int minute;

        private int second;

        private int day;

        private int date;

        private int month;

        private readonly System.Collections.Generic.Dictionary<int, string> monthLabels;

        private readonly int[] firstSeasonMonths;

        private readonly int[] secondSeasonMonths;

        private readonly int[] thirdSeasonMonths;

        private readonly int[] fourthSeasonMonths;

        private readonly System.Collections.Generic.Dictionary<int, string> monthNames;
        public int Hour { get => this.hour; set => this.hour = value; }
        public int Minute { get => this.minute; set => this.minute = value; }
        public int Second { get => this.second; set => this.second = value; }
        public int Day { get => this.day; set => this.day = value; }
        /// <summary>
        /// Indexes monthNames by Month; a month with no entry throws KeyNotFoundException.
        /// </summary>
        public string MonthName => this.monthNames[this.Month];
        public int Date { get => this.date; set => this.date = value; }
        /// <summary>
        /// Reads and writes the same field as Date, so setting either one changes both.
        /// </summary>
        public int Weekday { get => this.date; set => this.date = value; }
        public int Month { get => this.month; set => this.month = value; }
        public string FormatTwelveHour()
        {
            // Hours above a read threshold drop by a read offset, hour zero maps to a read value,
            // and other hours pass through unchanged.
            int twelveHour = ((this.Hour > EmbeddedData.ReadInt(0)) ? (this.Hour - EmbeddedData.ReadInt(8)) : ((this.Hour == 0) ? EmbeddedData.ReadInt(4) : this.Hour));
            string meridiem = ((this.Hour > EmbeddedData.ReadInt(12)) ? StringResources.ReadString(10) : StringResources.ReadString(1));
            string format = StringResources.ReadString(19);
            // The minute is left-padded to a read width using a read character code.
            return string.Format(format, twelveHour, this.Minute.ToString().PadLeft(EmbeddedData.ReadInt(16), (char)EmbeddedData.ReadInt(20)), meridiem);
        }
        public string FormatDescription()
        {
            string value = StringResources.ReadString(42);
            // Only days outside the read inclusive range get a suffix picked by how their text
            // ends, and the first match wins; days inside the range keep the default.
            if (this.Day < EmbeddedData.ReadInt(24) || this.Day > EmbeddedData.ReadInt(28))
            {
                if (this.Day.ToString().EndsWith(StringResources.ReadString(47)))
                {
                    value = StringResources.ReadString(50);
                }
                else
                {
                    if (this.Day.ToString().EndsWith(StringResources.ReadString(55)))
                    {
                        value = StringResources.ReadString(58);
                    }
                    else
                    {
                        if (this.Day.ToString().EndsWith(StringResources.ReadString(63)))
                        {
                            value = StringResources.ReadString(66);
                        }
                    }
                }
            }
            string format = StringResources.ReadString(71);
            // The array length and each slot index come from the data table, so the format
            // placeholders must match those positions.
            object[] args = new object[EmbeddedData.ReadInt(32)];
            args[EmbeddedData.ReadInt(36)] = this.MonthName;
            args[EmbeddedData.ReadInt(40)] = this.Day;
            args[EmbeddedData.ReadInt(44)] = value;
            args[EmbeddedData.ReadInt(48)] = this.monthLabels[this.Month];
            return string.Format(format, args);
        }
        public Season GetSeason()
        {
            // The checks run in this order, so a month listed in several arrays takes the first
            // match; a month in none of them falls through to the last read value.
            if (System.Linq.Enumerable.Contains(this.secondSeasonMonths, this.Month))
            {
                return (Season)EmbeddedData.ReadInt(52);
            }
            if (System.Linq.Enumerable.Contains(this.thirdSeasonMonths, this.Month))
            {
                return (Season)EmbeddedData.ReadInt(56);
            }
            return System.Linq.Enumerable.Contains(this.fourthSeasonMonths, this.Month) ? (Season)EmbeddedData.ReadInt(60) : (Season)EmbeddedData.ReadInt(64);
        }
    }
}
