/*
 * Builds a small event in memory with two rounds, two channels, two pilots and one final race with
 * lap times. It then prints the URL and JSON body of two slot assignments and of one overall
 * result request. Last, it reads a sample chapter search response and prints each chapter name.
 */
namespace CalneVo.Example
{
    using System;
    using CalneVo.Externals;
    using ExternalData;
    using Newtonsoft.Json;
    using RaceLib;

    public class Program
    {
        public static void Main()
        {
            var eventManager = new EventManager();
            eventManager.Event.ExternalID = 1234;
            var heats = new Round { Order = 1 };
            var final = new Round { Order = 2 };
            eventManager.RoundManager.Rounds.Add(heats);
            eventManager.RoundManager.Rounds.Add(final);
            var raceBand1 = new Channel { Frequency = 5658 };
            var raceBand2 = new Channel { Frequency = 5695 };
            // The two channels have different frequencies, so each forms its own channel group and
            // the two pilots get separate slots.
            eventManager.Channels = new[] { raceBand1, raceBand2 };

            var alice = new Pilot { ExternalID = 501 };
            var bob = new Pilot { ExternalID = 502 };
            var race = new Race { Round = final, RaceNumber = 1, Type = EventTypes.Race };
            // Each call adds four laps, holeshot first. Alice's laps take list indices 0 to 3 and
            // Bob's take 4 to 7, which is why index 6 below is Bob's lap 2.
            AddLaps(race, alice, 1.2, 21.5, 20.8, 22.1);
            AddLaps(race, bob, 1.4, 23.0, 19.0, 22.6);
            race.Laps[6].Valid = false; // Bob cut a gate on his second lap.
            // Only Alice gets a Result. The tests show that a pilot with no Result is sent a score
            // of 0.
            eventManager.ResultManager.Results.Add(new Result { Race = race, Pilot = alice, Points = 10 });

            Print(new race_assignslot_Request("apiKey", "sessionId", eventManager, race, new PilotChannel { Pilot = alice, Channel = raceBand1 }));
            Print(new race_assignslot_Request("apiKey", "sessionId", eventManager, race, new PilotChannel { Pilot = bob, Channel = raceBand2 }));
            Print(new race_captureOverallRaceResult_Request("apiKey", "sessionId", eventManager, new[] { alice, bob }));

            var search = JsonConvert.DeserializeObject<chapter_search_Response>("{\"status\":true,\"data\":[{\"id\":\"1\",\"name\":\"Calne Drone Racing\"},{\"id\":\"2\",\"name\":\"Wiltshire FPV\"}]}");
            foreach (var chapter in search.data)
            {
                Console.WriteLine(chapter.name);
            }
        }

        // The first length is the holeshot (lap 0), the rest are laps 1, 2, ...
        private static void AddLaps(Race race, Pilot pilot, params double[] seconds)
        {
            for (int number = 0; number < seconds.Length; number++)
            {
                race.Laps.Add(new Lap { Pilot = pilot, Number = number, Length = TimeSpan.FromSeconds(seconds[number]), Valid = true });
            }
        }

        private static void Print(IRequest request)
        {
            Console.WriteLine(request.URL);
            Console.WriteLine(JsonConvert.SerializeObject(request));
        }
    }
}
