using System;
using System.Collections.Generic;
using AngleSharp.Html.Parser;      // NuGet: AngleSharp
using Newtonsoft.Json.Linq;        // NuGet: Newtonsoft.Json
using Sunny.UI;                    // UI Helper

namespace Obsalin
{
    public class AppSession
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; }
        public string SearchKeyword { get; set; }
        public string Category { get; set; }
        public int TargetLimit { get; set; } // Limit target aktif
        public bool IsDebug { get; set; }
        public bool IsLoadImage { get; set; }
        public int Page { get; set; } // Start offset
        public int ScrollKe { get; set; } // Scroll offset
        public bool IsProcessing { get; set; } // Flag mesin
        public bool IsStopScroll { get; set; } // Stop signal

        public AppSettings Config { get; set; }

        // DATA: Runtime Data

        /// <summary>
        /// Active Targets
        /// </summary>
        public List<LeadTarget> Targets { get; set; }

        /// <summary>
        /// List Of Leads
        /// </summary>
        public List<Lead> Results { get; set; }

        /// <summary>
        /// List Of Logs
        /// </summary>
        public List<Log> Logs { get; set; }

        /// <summary>
        /// List Cek Lead
        /// </summary>
        public List<string> ListIds { get; set; } // daftar result

        /// <summary>
        /// List Id Str
        /// </summary>
        public List<string> ListIdsStr { get; set; }

        /// <summary>
        /// Total Lead Inserted
        /// </summary>
        public int JmlInsert { get; set; }

        /// <summary>
        /// Total Lead Updated
        /// </summary>
        public int JmlUpdate { get; set; }

        /// <summary>
        /// Total Lead Ignored
        /// </summary>
        public int JmlIgnored { get; set; }

        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// Config is kept as given, with no null check on cfg.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            // Defaults to 10 active targets until settings or the UI change it.
            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;
            // Paging starts at 1, not 0, and scrolling also starts at 1.
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;
            Config = cfg;


            // Inisialisasi Collection agar tidak NullReferenceException
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();

            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;

            // Stored in UTC, so convert to local time before display or before comparing with
            // DateTime.Now values.
            LastUpdate = DateTime.UtcNow;
        }

        public void SetData(List<Lead> results, List<Log> logs)
        {
            // Stores the caller's lists by reference rather than copying them, so later changes by
            // the caller show up here. Passing null replaces the empty lists made by the
            // constructor, which brings NullReferenceException risk back for readers of Results or
            // Logs.
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
