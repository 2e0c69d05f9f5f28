namespace RaceLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class Ext
    {
        /// <summary>
        /// Only EventTypes.Race carries points; Practice always scores 0.
        /// </summary>
        public static bool HasPoints(EventTypes type)
        {
            return type == EventTypes.Race;
        }

        // Channels on one frequency share a group; the groups keep the channels' order.
        public static IEnumerable<Channel[]> GetChannelGroups(this IEnumerable<Channel> channels)
        {
            // Example: frequencies 5658, 5695, 5695, 5760 make three groups, numbered 1, 2 and 3
            // by callers.
            return channels.GroupBy(c => c.Frequency).Select(g => g.ToArray());
        }

        // The n consecutive laps with the smallest total time; none when there are fewer than n.
        public static Lap[] BestConsecutive(this IEnumerable<Lap> laps, int n)
        {
            Lap[] all = laps.ToArray();
            Lap[] best = new Lap[0];
            for (int i = 0; i + n <= all.Length; i++)
            {
                Lap[] run = all.Skip(i).Take(n).ToArray();
                // The strict < keeps the earliest window when totals tie.
                if (best.Length == 0 || run.TotalTime() < best.TotalTime()) { best = run; }
            }
            return best;
        }

        public static TimeSpan TotalTime(this IEnumerable<Lap> laps)
        {
            // The sum is taken in ticks, so an empty sequence gives TimeSpan.Zero.
            return TimeSpan.FromTicks(laps.Sum(l => l.Length.Ticks));
        }
    }
}
