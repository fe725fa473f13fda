/*
 * Date windows that end at the midnight after their last day, so a date d falls inside when
 * BeginDate <= d < EndDate.
 */
using System;

namespace Infrastructure
{
    /// <summary>A half-open date window [BeginDate, EndDate); a new one is today.</summary>
    public class DateRange
    {
        public DateRange()
        {
            BeginDate = DateTime.Today;
            EndDate = BeginDate.AddDays(1);
        }

        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>Monday of this week to the next Monday.</summary>
        public static DateRange ThisWeek
        {
            get
            {
                // DayOfWeek counts Sunday as 0, so adding 6 and taking mod 7 gives the days since
                // Monday. Sunday 0 gives 6, Wednesday 3 gives 2, and Monday 1 gives 0.
                DateTime monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
                return new DateRange { BeginDate = monday, EndDate = monday.AddDays(7) };
            }
        }

        public static DateRange ThisMonth
        {
            get
            {
                DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                return new DateRange { BeginDate = first, EndDate = first.AddMonths(1) };
            }
        }
    }
}
