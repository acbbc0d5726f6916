using System;
using System.Linq;

namespace App
{
    /// <summary>
    /// Responsible for keeping track of in-game time, day and date.
    /// </summary>
    public sealed class GameClock
    {
        /// <summary>
        /// Fourteen thousand four hundred seconds is four hours.
        /// </summary>
        private const int CycleSeconds = 14400;

        /// <summary>
        /// An offset of six hours, matching the sunrise hour.
        /// </summary>
        private const int CycleOffsetHours = 6;

        /// <summary>
        /// The number of seconds in an in-game minute.
        /// </summary>
        private const int MaxMinuteTicks = 60;

        /// <summary>
        /// The number of minutes in an in-game hour.
        /// </summary>
        private const int MaxHourTicks = 60;

        /// <summary>
        /// The number of hours in an in-game day.
        /// </summary>
        private const int MaxDayTicks = 24;

        /// <summary>
        /// The number of days in an in-game week.
        /// </summary>
        private const int MaxWeekTicks = 7;

        /// <summary>
        /// The number of days in an in-game month.
        /// </summary>
        private const int MaxMonthTicks = 30;

        /// <summary>
        /// The number of months in an in-game year.
        /// </summary>
        private const int MaxYearTicks = 12;

        /// <summary>
        /// Hour, on the 24-hour day, at which evening begins.
        /// </summary>
        private const int SunSetIn = 18;

        private const int SunRiseIn = 6;

        /// <summary>
        /// Length in hours of each dawn and dusk transition.
        /// </summary>
        private const int TwilightHours = 3;

        /// <summary>
        /// The multiplier used to calculate the day rotation.
        /// </summary>
        private readonly byte ShiftMultiplier;

        /// <summary>
        /// The current date of this clock.
        /// </summary>
        private TimeStamp Time;

        public static bool VerticalSync { get; set; }

        /// <summary>
        /// Create a new clock, specifying the starting offset the day will rotate at.
        /// </summary>
        /// <param name="shiftMultiplier">The angle offset of the rotation that will be applied to the rotation matrix.</param>
        public GameClock(byte shiftMultiplier)
        {
            // Only month, day and hour come from embedded data; minute, second and weekday keep
            // the TimeStamp defaults.
            TimeStamp time = new TimeStamp();
            time.Month = EmbeddedData.ReadInt(800);
            time.Day = EmbeddedData.ReadInt(804);
            time.Hour = EmbeddedData.ReadInt(808);
            Time = time;
            ShiftMultiplier = shiftMultiplier;
        }

        /// <summary>
        /// Create a new clock, specifying the starting offset the day will rotate at.
        /// </summary>
        /// <param name="shiftMultiplier">The angle offset of the rotation that will be applied to the rotation matrix.</param>
        /// <param name="time">The starting time of this clock.</param>
        public GameClock(byte shiftMultiplier, TimeStamp time)
        {
            Time = time;
            ShiftMultiplier = shiftMultiplier;
        }

        /// <summary>
        /// Create a new clock, specifying the starting offset the day will rotate at.
        /// </summary>
        /// <param name="shiftMultiplier">The angle offset of the rotation that will be applied to the rotation matrix.</param>
        public GameClock(byte shiftMultiplier, int hour = 0, int minute = 0, int second = 0, int weekday = 0, int day = 1, int month = 1)
        {
            // Clamp the ints
            if (hour < EmbeddedData.ReadInt(812)) hour = EmbeddedData.ReadInt(816);
            // Each field is pulled back inside a stored range before use, so a later AdvanceTime
            // never starts from a value it cannot roll over from.
            if (hour > EmbeddedData.ReadInt(820)) hour = EmbeddedData.ReadInt(824);
            if (minute < EmbeddedData.ReadInt(828)) minute = EmbeddedData.ReadInt(832);
            if (minute > EmbeddedData.ReadInt(836)) minute = EmbeddedData.ReadInt(840);
            if (second < EmbeddedData.ReadInt(844)) second = EmbeddedData.ReadInt(848);
            if (second > EmbeddedData.ReadInt(852)) second = EmbeddedData.ReadInt(856);
            if (weekday < EmbeddedData.ReadInt(860)) weekday = EmbeddedData.ReadInt(864);
            if (weekday > EmbeddedData.ReadInt(868)) weekday = EmbeddedData.ReadInt(872);
            if (day < EmbeddedData.ReadInt(876)) day = EmbeddedData.ReadInt(880);
            if (day > EmbeddedData.ReadInt(884)) day = EmbeddedData.ReadInt(888);
            if (month < EmbeddedData.ReadInt(892)) month = EmbeddedData.ReadInt(896);
            if (month > EmbeddedData.ReadInt(900)) month = EmbeddedData.ReadInt(904);

            // Create a new timestamp
            var t = new TimeStamp();
            // Fields are written to a local and assigned once, so Time never holds a half-filled
            // value.
            t.Hour = hour;
            t.Minute = minute;
            t.Second = second;
            t.Weekday = weekday;
            t.Day = day;
            t.Month = month;
            Time = t;
            ShiftMultiplier = shiftMultiplier;
        }

        /// <summary>
        /// Get a bool indicating whether it is currently night.
        /// </summary>
        public bool IsNight
        {
            get
            {
                // Hours at or below the first stored bound are judged by the second bound; every
                // later hour gets a fixed stored answer.
                if (Time.Hour <= EmbeddedData.ReadInt(644))
                {
                    return Time.Hour < EmbeddedData.ReadInt(648);
                }
                return EmbeddedData.ReadInt(652) != 0;
            }
        }

        /// <summary>
        /// Get or set the time of this GameClock instance.
        /// </summary>
        public TimeStamp GameDateTime
        {
            // TimeStamp is a field copied whole on get and set, so edits to a returned value only
            // take effect after being assigned back.
            get { return Time; }
            set { Time = value; }
        }

        /// <summary>
        /// Update the time of this GameClock instance.
        /// </summary>
        public void AdvanceTime()
        {
            // Advance the second
            Time.Second = Time.Second + EmbeddedData.ReadInt(656);

            // Subtracting rather than resetting keeps any surplus seconds if the step is larger
            // than one.
            if (Time.Second >= EmbeddedData.ReadInt(660))
            {
                Time.Second = Time.Second - EmbeddedData.ReadInt(664);

                // Advance the minute
                Time.Minute = Time.Minute + EmbeddedData.ReadInt(668);
                if (Time.Minute >= EmbeddedData.ReadInt(672))
                {
                    // Minutes and hours reset to a stored value instead of subtracting, so
                    // overshoot beyond one unit is dropped.
                    Time.Minute = EmbeddedData.ReadInt(676);

                    // Advance the hour
                    Time.Hour = Time.Hour + EmbeddedData.ReadInt(680);
                    if (Time.Hour >= EmbeddedData.ReadInt(684))
                    {
                        Time.Hour = EmbeddedData.ReadInt(688);

                        // Advance the weekday and the day
                        Time.Weekday = Time.Weekday + EmbeddedData.ReadInt(692);
                        // Weekday and day advance together, but wrap on separate limits since
                        // weeks and months differ in length.
                        Time.Day = Time.Day + EmbeddedData.ReadInt(696);

                        if (Time.Weekday >= EmbeddedData.ReadInt(700))
                        {
                            Time.Weekday = EmbeddedData.ReadInt(704);
                        }
                        // Day uses a strict greater-than because days count from one, unlike the
                        // zero-based weekday.
                        if (Time.Day > EmbeddedData.ReadInt(708))
                        {
                            Time.Day = EmbeddedData.ReadInt(712);

                            // Advance the month
                            Time.Month = Time.Month + EmbeddedData.ReadInt(716);
                            // Month also counts from one and wraps the same way.
                            if (Time.Month > EmbeddedData.ReadInt(720))
                            {
                                Time.Month = EmbeddedData.ReadInt(724);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the current phase of the day from this clock. This can be used to calculate a rotation matrix to create realistic lighting.
        /// </summary>
        /// <returns>The current phase of the day from this clock.</returns>
        public int GetDayPhase()
        {
            // Outside the transition window the phase is held at the full ShiftMultiplier.
            if (Time.Hour >= EmbeddedData.ReadInt(728) || Time.Hour < EmbeddedData.ReadInt(732))
            {
                return ShiftMultiplier;
            }

            // Converts the clock to seconds since midnight, combining hours, minutes and seconds
            // into one span.
            int hourSeconds = Time.Hour * EmbeddedData.ReadInt(736) * EmbeddedData.ReadInt(740);
            int minuteSeconds = Time.Minute * EmbeddedData.ReadInt(744);
            int timeSpan = hourSeconds + minuteSeconds + Time.Second;

            if (Time.Hour >= EmbeddedData.ReadInt(748) && Time.Hour < EmbeddedData.ReadInt(752))
            {
                // During the first transition the phase rises linearly with elapsed seconds,
                // scaled by ShiftMultiplier and rounded to an int.
                return (int)Math.Round((timeSpan - EmbeddedData.ReadInt(756) + EmbeddedData.ReadInt(760)) / EmbeddedData.ReadDouble(764) * ShiftMultiplier);
            }
            if (Time.Hour >= EmbeddedData.ReadInt(772) && Time.Hour < EmbeddedData.ReadInt(776))
            {
                // During the second transition the same scale runs in reverse, so the phase falls
                // as the hour advances.
                return (int)Math.Round((EmbeddedData.ReadInt(780) - timeSpan + EmbeddedData.ReadInt(784)) / EmbeddedData.ReadDouble(788) * ShiftMultiplier);
            }
            // Any hour inside the window but not in either transition gets a fixed stored phase.
            return EmbeddedData.ReadInt(796);
        }
    }
}
