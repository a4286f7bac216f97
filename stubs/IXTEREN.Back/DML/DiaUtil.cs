// Stand-in for the maker's back-office library IXTEREN.Back, which can't be had: the business-day
// calendar (weekdays).
using System;

namespace IXTEREN.Back.DML
{
    public static class DiaUtil
    {
        /// <summary>
        /// The date itself when it is a weekday, else the Monday after it.
        /// </summary>
        public static DateTime ProximoDiaUtil(DateTime pData)
        {
            DateTime data = pData;
            while (data.DayOfWeek == DayOfWeek.Saturday || data.DayOfWeek == DayOfWeek.Sunday)
            {
                data = data.AddDays(1);
            }
            return data;
        }
    }
}
