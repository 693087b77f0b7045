/*
 * One log entry, shown in the log list through ToString as time, type and message.
 */
using System;

namespace Obsalin
{
    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }

        public override string ToString()
        {
            return $"{Time:HH:mm:ss} [{Type}] {Message}";
        }
    }
}
