/*
 * Extension helpers that stamp updating times in UTC and convert a DateTime to milliseconds since
 * the Unix epoch.
 */
using System;
using Platform.Nemesis.DAL.Abstration.Models;

namespace Platform.Nemesis.DAL.Abstration.Models
{
    public static class TimeUpdateHelper
    {
        public readonly static DateTime ZeroPoint = new DateTime(1970,01,01, 0, 0, 0, DateTimeKind.Utc);
        public static void UpdateCreationAndUpdating(this ICreationAndUpdating item)
        {
            item.UpdatingTime = DateTime.UtcNow;
        }
        public static void UpdateUpdating(this IUpdating item)
        {
            item.UpdatingTime = DateTime.UtcNow;
        }
        public static long GetUnixEpoch(this DateTime time)
        {
            // Truncates toward zero. For example, 1970-01-01T00:00:01Z gives 1000. A DateTime
            // whose kind is Unspecified is treated as local time.
            return (long)(time.ToUniversalTime() - ZeroPoint).TotalMilliseconds;
        }
    }
}
