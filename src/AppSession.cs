/*
 * Holds the mutable state of one session as plain auto-properties with no logic of their own, so
 * other code reads and writes them directly. The constructor gives every string an empty value,
 * every list a fresh empty instance and every counter zero, so callers can append or compare
 * without null checks. SetData is the only method; it swaps in new result and log lists and stamps
 * the time.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        public string Code
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string LastProcess
        {
            get;
            set;
        }

        public string SearchKeyword
        {
            get;
            set;
        }

        public string Category
        {
            get;
            set;
        }

        public int TargetLimit
        {
            get;
            set;
        }

        public bool IsDebug
        {
            get;
            set;
        }

        public bool IsLoadImage
        {
            get;
            set;
        }

        public int Page
        {
            get;
            set;
        }

        public int ScrollKe
        {
            get;
            set;
        }

        public bool IsProcessing
        {
            get;
            set;
        }

        public bool IsStopScroll
        {
            get;
            set;
        }

        /// <summary>
        /// Object Config
        /// </summary>
        public AppSettings Cfg
        {
            get;
            set;
        }

        /// <summary>
        /// Target Cari
        /// </summary>
        public List<LeadTarget> Targets
        {
            get;
            set;
        }

        /// <summary>
        /// Hasil Search
        /// </summary>
        public List<Lead> Results
        {
            get;
            set;
        }

        /// <summary>
        /// Logs
        /// </summary>
        public List<Log> Logs
        {
            get;
            set;
        }

        public List<string> ListIds
        {
            get;
            set;
        }

        public List<string> ListIdsStr
        {
            get;
            set;
        }

        public int JmlInsert
        {
            get;
            set;
        }

        public int JmlUpdate
        {
            get;
            set;
        }

        public int JmlIgnored
        {
            get;
            set;
        }

        /// <summary>
        /// Last Save
        /// </summary>
        public DateTime LastUpdate
        {
            get;
            set;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            // Code, Name and cfg are stored as given with no null check, while every other
            // property gets a fixed starting value.
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = "";

            // Defaults to 6; page and scroll position start at 1 (ProsesWatcher sets ScrollKe back to
            // 1 on a new page), the three counters at zero, and all four flags start false.
            TargetLimit = 6;
            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;

            Cfg = cfg;

            // Each construction creates its own empty lists, so a new session does not start with
            // another session's entries.
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();

            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            // Kept in UTC, and SetData uses the same clock, so compare it with DateTime.UtcNow
            // rather than local time.
            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Replaces both lists by reference rather than copying their entries, so later changes the
        /// caller makes to those lists show up in the session, and a null argument is stored as
        /// null. Within this class, LastUpdate is set only here and in the constructor.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
