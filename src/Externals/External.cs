namespace CalneVo.Externals
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;
    using ExternalData;
    using RaceLib;


    public class aircraft_retire_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public int id { get; set; } //Id of the target resource.

        [JsonIgnore]
        public string URL
        {
            // id is an int, so the query value needs no escaping; an unset id is sent as 0.
            get { return "aircraft/retire?id=" + id.ToString(); }
        }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class aircraft_retire_Response
    {
        public bool? status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } //Additional information pertaining to the status code.
    }

    public class chapter_list_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public int id { get; set; } //Id of the target resource.

        [JsonIgnore]
        public string URL
        {
            get { return "chapter/users?id=" + id.ToString(); }
        }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class chapter_listdata_Response
    {
        public int? id { get; set; }
        public string chapterId { get; set; }
        public string userId { get; set; }
        public int? status { get; set; }
        public string type { get; set; }
        public string isRosterMember { get; set; }
        public string dateAdded { get; set; }
        public string dateModified { get; set; }
    }

    public class chapter_list_Response
    {
        public chapter_listdata_Response[] data { get; set; }
        public bool? status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } //Additional information pertaining to the status code.
    }

    public class chapter_searchdata_Request
    {
        public string chapterName { get; set; } // The name of the chapter your are searching for.
        public int? id { get; set; } // A unique identifier for this chapter.
    }

    public class chapter_search_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public string URL
        {
            get { return "chapter/search"; }
        }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.

        public chapter_searchdata_Request data { get; set; }
    }

    public class chapter_searchdata_Response
    {
        /// <summary>
        /// In this response, id and most of the counts arrive as strings, unlike the int? ids in
        /// chapter_findlocaldata_Response.
        /// </summary>
        public string id { get; set; }
        public string name { get; set; }
        public string urlName { get; set; }
        public string requestedName { get; set; }
        public string description { get; set; }
        public string type { get; set; }
        public string mainImageFileName { get; set; }
        public string backgroundFileName { get; set; }
        public string url { get; set; }
        public string facebookUrl { get; set; }
        public string googleUrl { get; set; }
        public string twitterUrl { get; set; }
        public string youtubeUrl { get; set; }
        public string instagramUrl { get; set; }
        public string meetupUrl { get; set; }
        public double? latitude { get; set; }
        public double? longitude { get; set; }
        public string ownerId { get; set; }
        public string address { get; set; }
        public string phone { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public string isApproved { get; set; }
        public string tier { get; set; }
        public string division { get; set; }
        public string league { get; set; }
        public string isPro { get; set; }
        public string dateAdded { get; set; }
        public string dateModified { get; set; }
        public string raceEntryCount { get; set; }
        public string raceCount { get; set; }
        public string memberCount { get; set; }
        public string ownerUserName { get; set; }
        public bool? isJoined { get; set; }
    }

    public class chapter_search_Response
    {
        public chapter_searchdata_Response[] data { get; set; }
        public bool? status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } //Additional information pertaining to the status code.
    }

    public class chapter_listmanaged_Request : ExternalData.IRequest
    {
        public chapter_listmanaged_Request(string apiKey,string sessionid) 
        {
            this.apiKey = apiKey;
            this.sessionId = sessionid;
        }
        [JsonIgnore]
        public string URL
        {
            get
            {
                return "chapter/listManaged";
            }
        }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class chapter_findChapterFromApiKey_Request : ExternalData.IRequest
    {
        public chapter_findChapterFromApiKey_Request(string apiKey)
        {
            this.apiKey = apiKey;
        }
        [JsonIgnore]
        public string URL
        {
            get
            {
                return "chapter/findChapterFromApiKey";
            }
        }
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class chapter_listmanaged_Response
    {
        public chapter_listmanageddata_Response[] data { get; set; }
        public bool? status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } //Additional information pertaining to the status code.

        /// <summary>
        /// This is an alias for data, so JSON that carries the array under "managedChapters" fills
        /// data as well. Serializing writes the same array under both names.
        /// </summary>
        public chapter_listmanageddata_Response[] managedChapters { get { return data; } set { data = value; } }
    }

    public class chapter_findlocaldata_Request
    {
        public double? latitude { get; set; } // The latitude of the search locale.
        public double? longitude { get; set; } // The longitude of the search locale.
        public double? radius { get; set; } // The radius, in miles, from the search locale.

    }

    public class chapter_findlocal_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public string URL
        {
            get { return "chapter/findLocal"; }
        }
        public chapter_findlocaldata_Request data { get; set; }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class chapter_findlocaldata_Response
    {
        public int? id { get; set; }
        public string name { get; set; }
        public string urlName { get; set; }
        public double? latitude { get; set; }
        public double? longitude { get; set; }
        public double? distance { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public string mainImageUrl { get; set; }
    }

    public class chapter_findlocal_Response
    {
        public chapter_findlocaldata_Response[] data { get; set; }
        public bool? status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } //Additional information pertaining to the status code.
    }

    public class chapter_createdata_Request
    {
        public string name { get; set; }
        public string urlName { get; set; }
        public string description { get; set; }
        public string url { get; set; }
        public string facebookUrl { get; set; }
        public string googleUrl { get; set; }
        public string twitterUrl { get; set; }
        public string youtubeUrl { get; set; }
        public string instagramUrl { get; set; }
        public string meetupUrl { get; set; }
        public double? latitude { get; set; }
        public double? longitude { get; set; }
        public int? ownerId { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public int? tier { get; set; }
    }

    public class chapter_create_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public string URL
        {
            get { return "chapter/create"; }
        }
        public chapter_createdata_Request data { get; set; }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class chapter_create_Response
    {
        public bool? status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } //Additional information pertaining to the status code.
        public string[] errors { get; set; }
    }

    public class chapter_updatedata_Request
    {
        public string name { get; set; }
        public string urlName { get; set; }
        public string description { get; set; }
        public string url { get; set; }
        public string facebookUrl { get; set; }
        public string googleUrl { get; set; }
        public string twitterUrl { get; set; }
        public string youtubeUrl { get; set; }
        public string instagramUrl { get; set; }
        public string meetupUrl { get; set; }
        public double? latitude { get; set; }
        public double? longitude { get; set; }
        public int? ownerId { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public int? tier { get; set; }
    }

    public class chapter_update_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public int id { get; set; } //Id of the target resource.

        [JsonIgnore]
        public string URL
        {
            get { return "chapter/update?id=" + id.ToString(); }
        }
        public chapter_updatedata_Request data { get; set; }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class chapter_update_Response
    {
        public bool? status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } //Additional information pertaining to the status code.
        public string[] errors { get; set; }
    }

    public class chapter_delete_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public int id { get; set; } //Id of the target resource.

        [JsonIgnore]
        public string URL
        {
            get { return "chapter/delete?id=" + id.ToString(); }
        }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class chapter_delete_Response
    {
        public bool? status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } //Additional information pertaining to the status code.
    }

    public class chapter_join_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public int id { get; set; } //Id of the target resource.

        [JsonIgnore]
        public string URL
        {
            get { return "chapter/join?id=" + id.ToString(); }
        }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class chapter_join_Response
    {
        public bool? status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } //Additional information pertaining to the status code.
        public string[] errors { get; set; }
    }

    public class chapter_resign_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public int id { get; set; } //Id of the target resource.

        [JsonIgnore]
        public string URL
        {
            get { return "chapter/resign?id=" + id.ToString(); }
        }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class chapter_resign_Response
    {
        public bool? status { get; set; } // The success/failure state of the request.
        public string[] errors { get; set; }
    }

    public class Race_viewroundsmin_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public int raceId { get; set; }

        [JsonIgnore]
        public string URL
        {
            get { return "race/viewRoundsMin?id=" + raceId.ToString(); }
        }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.
    }

    public class Race_viewroundsmin_Response
    {
        /// <summary>
        /// Status is a non-nullable bool, so a reply without it reads as false.
        /// </summary>
        public bool Status { get; set; } //Result status indicating success/failure
        public string StatusDescription { get; set; } //Textual representation of result status information
        /// <summary>
        /// Json.NET turns the JSON object keys into int at each level, as in {"1":{"2":{"3":77}}}
        /// giving Data[1][2][3] == 77. A key that is not numeric makes deserialization throw.
        /// </summary>
        public Dictionary<int, Dictionary<int, Dictionary<int, int>>> Data { get; set; } //Chapter result data
    }

    public class chapter_findChapterFromApiKey_Response
    {
        public int? chapterId { get; set; }
        public string chapterName { get; set; }
    }

    public class chapter_listmanageddata_Response
    {
        public int? id { get; set; }
        public string name { get; set; }
    }

    public class race_assignslotdata_Request
    {
        public int? pilotId { get; set; } //A unique pilot identifier.
        public int? score { get; set; } // The race bracket score for this pilot.
        public double? fastestLapTime { get; set; } // The time, in seconds, of this pilots fastest lap in this race.
        public double? fastest2ConsecutiveLapsTime { get; set; } // The time, in seconds, of this pilots fastest 2 consecutive laps in this race.
        public double? fastest3ConsecutiveLapsTime { get; set; } // The time, in seconds, of this pilots fastest 3 consecutive laps in this race.
        public string liveTimeRaceUrl { get; set; } // The URL of the external site hosting the race data. (Note: this must be an absolute URL and sent back in its encoded format.)
    }

    public class race_assignslot_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public int id { get; set; } //Id of the target resource.

        /// <summary>
        /// cycle, heat and slot travel only in the query string and are filled in by the
        /// constructor.
        /// </summary>
        [JsonIgnore]
        public int cycle { get; set; } // The number to group this race in relation to all other events in the same league.

        [JsonIgnore]
        public int heat { get; set; } // The order in which to place this race in the cycle.

        [JsonIgnore]
        public int slot { get; set; } //The position for this racer (vTx channel).


        [JsonIgnore]
        public string URL
        {
            // Example: "race/assignSlot?id=42&cycle=2&heat=3&slot=3&livetime=1".
            get { return "race/assignSlot?id=" + id.ToString() + "&cycle=" + cycle.ToString() + "&heat=" + heat.ToString() + "&slot=" + slot.ToString() + "&livetime=1"; }
        }

        public race_assignslotdata_Request data { get; set; }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.


        public race_assignslot_Request(string apiKey, string sessionId, EventManager eventManager, Race race, PilotChannel pilotChannel)
        {
            this.apiKey = apiKey;
            this.sessionId = sessionId;
            // id is the event's external id, not the race's. The race is identified by cycle and
            // heat.
            this.id = eventManager.Event.ExternalID;

            // cycle is the round's 1-based rank by Order, not the Order value itself.
            this.cycle = this.GetCalneVoRoundNumber(eventManager, race.Round);
            this.heat = race.RaceNumber;
            // Channels sharing a frequency give the same slot. A channel not found in the event
            // gives slot 0.
            this.slot = this.GetCalneVoSlot(eventManager, pilotChannel);

            // Lap 0 and invalid laps are dropped, and the rest are sorted by Number. Laps on
            // either side of an invalid one therefore count as consecutive.
            var validLaps = race.GetValidLaps(pilotChannel.Pilot, false);

            this.data = new race_assignslotdata_Request();
            // When the pilot has fewer than n valid laps, BestConsecutive returns none and the
            // total is zero. The field is then sent as 0, not null.
            this.data.fastestLapTime = validLaps.BestConsecutive(1).TotalTime().TotalSeconds;
            this.data.fastest2ConsecutiveLapsTime = validLaps.BestConsecutive(2).TotalTime().TotalSeconds;
            this.data.fastest3ConsecutiveLapsTime = validLaps.BestConsecutive(3).TotalTime().TotalSeconds;
            this.data.liveTimeRaceUrl = "https://livetiming.example/";
            this.data.pilotId = pilotChannel.Pilot.ExternalID;

            // Score stays 0 for race types without points and for pilots with no Result in this
            // race.
            this.data.score = 0;
            if (Ext.HasPoints(race.Type))
            {
                // The Result is matched by reference on both race and pilot.
                var result = eventManager.ResultManager.GetResult(race, pilotChannel.Pilot);
                if (result != null) { this.data.score = result.Points; }
            }
        }

        /// <summary>
        /// Returns the 1-based position of round after sorting by Order. The sort is stable, so
        /// equal Orders keep list order. A round not in the list gets Rounds.Count + 1.
        /// </summary>
        public int GetCalneVoRoundNumber(EventManager eventManager, Round round)
        {
            int count = 1;

            // Example: rounds listed as [Order 2, Order 1] give the Order 2 round a cycle of 2.
            foreach (var r in eventManager.RoundManager.Rounds.OrderBy(r => r.Order))
            {
                if (r == round) { return count; }
                count += 1;
            }

            return count;
        }


        /// <summary>
        /// Returns the 1-based index of the frequency group holding the channel, or 0 if none does.
        /// Contains compares Channel references, so a separate Channel with the same frequency is
        /// not found.
        /// </summary>
        private int GetCalneVoSlot(EventManager eventManager, PilotChannel pc)
        {
            int position = 1;
            foreach (var g in eventManager.Channels.GetChannelGroups())
            {
                if (g.Contains(pc.Channel)) { return position; }
                position += 1;
            }

            return 0;
        }



    }

    public class race_captureregionalraceresultdatabracketResults_Request
    {
        public int? orderNumber { get; set; } // The finished order that this user finished in the race.
        public int? pilotId { get; set; } //The pilot id associated with the result set.
    }

    /// <summary>
    /// status is non-nullable here, so a missing value reads as false.
    /// </summary>
    public class race_captureOverallRaceResult_Response
    {
        public bool status { get; set; } // The success/failure state of the request.
        public string statusDescription { get; set; } // Additional information pertaining to the status code.
    }

    public class race_captureOverallRaceResult_Request : ExternalData.IRequest
    {
        [JsonIgnore]
        public int id { get; set; } //Id of the target resource.

        [JsonIgnore]
        public string URL
        {
            get { return "race/captureOverallRaceResult?id=" + id.ToString(); }
        }
        public race_captureoverallresultdata_Request data { get; set; }
        public string sessionId { get; set; } // Authenticated user session identifier
        public string apiKey { get; set; } // User/application identifier for security and key cyle.

        public race_captureOverallRaceResult_Request(string apiKey, string sessionId, EventManager eventManager, Pilot[] pilots)
        {
            this.apiKey = apiKey;
            this.sessionId = sessionId;
            // For this request, both the URL id and data.raceId come from the event's external id.
            this.id = eventManager.Event.ExternalID;

            this.data = new race_captureoverallresultdata_Request();
            this.data.raceId = eventManager.Event.ExternalID;
            // ToArray runs the iterator once here, so the finish numbers are fixed when the
            // request is built.
            this.data.bracketResults = this.GetBracketResults(pilots).ToArray();

        }

        /// <summary>
        /// The pilots must already be in finish order. Position alone sets orderNumber, counting
        /// from 1 with no ties, and a pilot listed twice gets two entries.
        /// </summary>
        private IEnumerable<race_captureoverallresult_Request> GetBracketResults(Pilot[] pilots)
        {
            int finish = 1;

            foreach (var p in pilots)
            {
                var overallResult = new race_captureoverallresult_Request();
                overallResult.pilotId = p.ExternalID;
                overallResult.orderNumber = finish;

                finish += 1;

                yield return overallResult;
            }
        }

    }

    public class race_captureoverallresultdata_Request 
    {
        public int raceId { get; set; } // The CalneVo raceId to post finishes and an overall result to.
        public race_captureoverallresult_Request[] bracketResults { get; set; } // Array of race_captureoverallresult_Requests. Each request sets the finished order for a pilot
    }

    public class race_captureoverallresult_Request
    {
        public int orderNumber { get; set; } // The order that this user finished in the race.
        public int pilotId { get; set; } //The pilot id associated with the result set.
    }
}
