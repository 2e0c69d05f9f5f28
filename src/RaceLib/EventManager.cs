/*
 * Holds the state of an event: its web API id, its channels in order, its rounds and the results
 * of its races. Each collection is created empty, so callers can add to it right away.
 * ResultManager.GetResult looks up the points a pilot earned in one race.
 */
namespace RaceLib
{
    using System.Collections.Generic;
    using System.Linq;

    public class EventManager
    {
        public Event Event { get; set; }
        public Channel[] Channels { get; set; } // The event's channels, in the event's order.
        public RoundManager RoundManager { get; set; }
        public ResultManager ResultManager { get; set; }

        /// <summary>
        /// Every member is set here, so code that uses a new EventManager never meets a null
        /// collection. Channels starts as an empty array rather than a list, so callers replace it
        /// whole, as Program does.
        /// </summary>
        public EventManager()
        {
            this.Event = new Event();
            this.Channels = new Channel[0];
            this.RoundManager = new RoundManager();
            this.ResultManager = new ResultManager();
        }
    }

    public class Event
    {
        public int ExternalID { get; set; } // The event's id in the CalneVo web API.
    }

    public class RoundManager
    {
        public List<Round> Rounds { get; set; }

        public RoundManager()
        {
            this.Rounds = new List<Round>();
        }
    }

    public class Round
    {
        public int Order { get; set; } // The round's place in the event.
    }

    public class ResultManager
    {
        public List<Result> Results { get; set; }

        public ResultManager()
        {
            this.Results = new List<Result>();
        }

        public Result GetResult(Race race, Pilot pilot)
        {
            // Race, Pilot and Result are matched by reference, because none of these classes
            // overrides Equals. The method returns null when no result matches, and the first
            // match when there are duplicates.
            return this.Results.FirstOrDefault(r => r.Race == race && r.Pilot == pilot);
        }
    }

    public class Result
    {
        public Race Race { get; set; }
        public Pilot Pilot { get; set; }
        public int Points { get; set; }
    }
}
