/*
 * Xunit tests that build small events in memory and check the URL and data each request type
 * derives from them. They also check the JSON body a request serializes to and how response types
 * read API JSON. Each test builds its own EventManager, so the tests share no state.
 */
namespace CalneVo.Tests
{
    using System;
    using System.Linq;
    using CalneVo.Externals;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using RaceLib;
    using Xunit;

    public class ExternalTests
    {
        private static void AddLap(Race race, Pilot pilot, int number, double seconds, bool valid)
        {
            race.Laps.Add(new Lap { Pilot = pilot, Number = number, Length = TimeSpan.FromSeconds(seconds), Valid = valid });
        }

        [Fact]
        public void AssignSlotComputesCycleHeatSlotLapTimesAndScore()
        {
            var eventManager = new EventManager();
            eventManager.Event.ExternalID = 42;
            var first = new Round { Order = 1 };
            var second = new Round { Order = 2 };
            // The rounds are added out of order, yet the round with Order 2 still gives cycle=2 in
            // the URL.
            eventManager.RoundManager.Rounds.AddRange(new[] { second, first });
            var c5658 = new Channel { Frequency = 5658 };
            var c5695 = new Channel { Frequency = 5695 };
            var c5695b = new Channel { Frequency = 5695 };
            var c5760 = new Channel { Frequency = 5760 };
            // Grouping by frequency gives [5658], [5695, 5695b] and [5760]. So c5760 is in the
            // third group and the URL expects slot=3, not its array index of 4.
            eventManager.Channels = new[] { c5658, c5695, c5695b, c5760 };
            var pilot = new Pilot { ExternalID = 7 };
            var race = new Race { Round = second, RaceNumber = 3, Type = EventTypes.Race };
            // Lap 0 is a 1-second holeshot that beats every real lap. If it were counted,
            // fastestLapTime would be 1, so the assertions below show it is left out.
            AddLap(race, pilot, 0, 1, true);
            AddLap(race, pilot, 1, 5, true);
            AddLap(race, pilot, 2, 4, true);
            AddLap(race, pilot, 3, 3, true);
            AddLap(race, pilot, 4, 6, true);
            var pilotChannel = new PilotChannel { Pilot = pilot, Channel = c5760 };
            eventManager.ResultManager.Results.Add(new Result { Race = race, Pilot = pilot, Points = 9 });

            var request = new race_assignslot_Request("key", "session", eventManager, race, pilotChannel);

            // The heat value comes from RaceNumber 3.
            Assert.Equal("race/assignSlot?id=42&cycle=2&heat=3&slot=3&livetime=1", request.URL);
            Assert.Equal(3, request.data.fastestLapTime);
            // Neighbouring pairs of laps 1 to 4 sum to 9, 7 and 9, so the best pair is 4+3=7. With
            // the holeshot counted it would be 1+5=6.
            Assert.Equal(7, request.data.fastest2ConsecutiveLapsTime);
            // Runs of three laps sum to 5+4+3=12 and 4+3+6=13.
            Assert.Equal(12, request.data.fastest3ConsecutiveLapsTime);
            Assert.Equal(7, request.data.pilotId);
            Assert.Equal(9, request.data.score);

            // With no Result for this race and pilot, the score falls to 0.
            eventManager.ResultManager.Results.Clear();
            Assert.Equal(0, new race_assignslot_Request("key", "session", eventManager, race, pilotChannel).data.score);

            eventManager.ResultManager.Results.Add(new Result { Race = race, Pilot = pilot, Points = 9 });
            // A Practice race scores 0 even though a 9-point Result is present, because HasPoints
            // accepts only Race.
            race.Type = EventTypes.Practice;
            Assert.Equal(0, new race_assignslot_Request("key", "session", eventManager, race, pilotChannel).data.score);
        }

        [Fact]
        public void AssignSlotCountsOnlyThePilotsValidLapsAndNoSlotOffTheEvent()
        {
            var eventManager = new EventManager();
            var round = new Round { Order = 1 };
            eventManager.RoundManager.Rounds.Add(round);
            eventManager.Channels = new[] { new Channel { Frequency = 5658 } };
            var pilot = new Pilot { ExternalID = 7 };
            var other = new Pilot { ExternalID = 8 };
            var race = new Race { Round = round, RaceNumber = 1, Type = EventTypes.Race };
            AddLap(race, pilot, 1, 5, true);
            // This invalid 2-second lap and the other pilot's 1-second lap would each be the
            // fastest lap if they were counted.
            AddLap(race, pilot, 2, 2, false);
            AddLap(race, pilot, 3, 4, true);
            AddLap(race, other, 1, 1, true);
            var pilotChannel = new PilotChannel { Pilot = pilot, Channel = new Channel { Frequency = 5658 } };

            var request = new race_assignslot_Request("key", "session", eventManager, race, pilotChannel);

            Assert.Equal(4, request.data.fastestLapTime);
            // Dropping the invalid lap 2 leaves laps 1 and 3 next to each other, so 5+4=9 counts
            // as a consecutive pair.
            Assert.Equal(9, request.data.fastest2ConsecutiveLapsTime);
            // Only two valid laps remain, so there is no run of three and the time reads 0.
            Assert.Equal(0, request.data.fastest3ConsecutiveLapsTime);
            // The slot channel is a new object with the same frequency as the event's channel. A
            // slot of 0 shows that channels are matched by reference, not by frequency.
            Assert.Equal(0, request.slot);
        }

        [Fact]
        public void CaptureOverallRaceResultSendsPilotsInFinishOrder()
        {
            var eventManager = new EventManager();
            eventManager.Event.ExternalID = 42;
            var pilots = new[] { new Pilot { ExternalID = 30 }, new Pilot { ExternalID = 10 }, new Pilot { ExternalID = 20 } };

            var request = new race_captureOverallRaceResult_Request("key", "session", eventManager, pilots);

            Assert.Equal("race/captureOverallRaceResult?id=42", request.URL);
            Assert.Equal(42, request.data.raceId);
            // Order numbers follow the array's order and start at 1. Pilot ids keep the given
            // order and are not sorted.
            Assert.Equal(new[] { 1, 2, 3 }, request.data.bracketResults.Select(r => r.orderNumber));
            Assert.Equal(new[] { 30, 10, 20 }, request.data.bracketResults.Select(r => r.pilotId));
        }

        [Fact]
        public void RequestBodyLeavesIdAndUrlOut()
        {
            var request = new chapter_update_Request { id = 5, sessionId = "session", apiKey = "key", data = new chapter_updatedata_Request { name = "Calne" } };

            var body = JObject.Parse(JsonConvert.SerializeObject(request));

            Assert.Equal("chapter/update?id=5", request.URL);
            // The body holds exactly these three properties in this order. The id appears only in
            // the URL's query string.
            Assert.Equal(new[] { "data", "sessionId", "apiKey" }, body.Properties().Select(p => p.Name));
            Assert.Equal("session", (string)body["sessionId"]);
            Assert.Equal("key", (string)body["apiKey"]);
            Assert.Equal("Calne", (string)body["data"]["name"]);
        }

        [Fact]
        public void ResponsesReadFromApiJson()
        {
            var search = JsonConvert.DeserializeObject<chapter_search_Response>("{\"status\":true,\"data\":[{\"id\":\"4\",\"name\":\"Calne\",\"latitude\":51.4}]}");
            Assert.True(search.status);
            Assert.Equal("Calne", search.data.Single().name);
            Assert.Equal(51.4, search.data.Single().latitude);

            // The managedChapters key fills the data property.
            var managed = JsonConvert.DeserializeObject<chapter_listmanaged_Response>("{\"status\":true,\"managedChapters\":[{\"id\":4,\"name\":\"Calne\"}]}");
            Assert.Equal(4, managed.data.Single().id);

            // This response uses the capitalized keys Status and Data, and Data nests three levels
            // with integer keys.
            var rounds = JsonConvert.DeserializeObject<Race_viewroundsmin_Response>("{\"Status\":true,\"Data\":{\"1\":{\"2\":{\"3\":77}}}}");
            Assert.True(rounds.Status);
            Assert.Equal(77, rounds.Data[1][2][3]);
        }
    }
}
