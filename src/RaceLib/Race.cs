namespace RaceLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public enum EventTypes
    {
        Practice,
        Race
    }

    public class Race
    {
        public Round Round { get; set; }
        public int RaceNumber { get; set; }
        public EventTypes Type { get; set; }
        /// <summary>
        /// Laps of all pilots are mixed in one list, so callers filter by pilot.
        /// </summary>
        public List<Lap> Laps { get; set; } // Every pilot's laps in this race.

        public Race()
        {
            this.Laps = new List<Lap>();
        }

        public Lap[] GetValidLaps(Pilot pilot, bool includeHoleshot)
        {
            // The pilot is matched by reference. Sorting by Number makes the result independent of
            // insertion order.
            return this.Laps.Where(l => l.Pilot == pilot && l.Valid && (includeHoleshot || l.Number > 0)).OrderBy(l => l.Number).ToArray();
        }
    }

    public class Lap
    {
        public Pilot Pilot { get; set; }
        public int Number { get; set; } // 0 is the holeshot, from the start to the first gate.
        public TimeSpan Length { get; set; }
        public bool Valid { get; set; }
    }

    public class Pilot
    {
        public int ExternalID { get; set; } // The pilot's id in the CalneVo web API.
    }

    public class Channel
    {
        /// <summary>
        /// Channels with equal frequencies share one slot when a race is reported.
        /// </summary>
        public int Frequency { get; set; } // In MHz.
    }

    public class PilotChannel
    {
        public Pilot Pilot { get; set; }
        public Channel Channel { get; set; }
    }
}
