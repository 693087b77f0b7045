/*
 * Holds the app's adjustable options as plain mutable properties: login credentials, a phone
 * format and filter, a flag about saving only entries with a phone, three min/max interval pairs
 * and a URL filter. The constructor gives all twelve properties a starting value.
 */
namespace Obsalin
{
    /// <summary>
    /// App settings
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AppSettings()
        {
            this.Username = "";
            this.Password = "";
            // PhoneFormat, FilterPhoneInitial and FilterUrls take their defaults from Module1.SERT
            // calls rather than string literals.
            this.PhoneFormat = global::Module1.SERT("", 562390344);
            this.FilterPhoneInitial = global::Module1.SERT("\uE458", 1269425262);
            this.IsSaveOnlyHasPhone = false;
            // Each interval pair starts at 1 and 5, and nothing in this class keeps a Min at or
            // below its Max.
            this.IntervalListMin = 1;
            this.IntervalListMax = 5;
            this.IntervalNextPageMin = 1;
            this.IntervalNextPageMax = 5;
            this.IntervalDetailMin = 1;
            this.IntervalDetailMax = 5;
            this.FilterUrls = global::Module1.SERT("", 833319531);
        }

        public string PhoneFormat { get; set; }
        public string FilterPhoneInitial { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsSaveOnlyHasPhone { get; set; }
        public int IntervalListMin { get; set; }
        public int IntervalListMax { get; set; }
        public int IntervalNextPageMin { get; set; }
        public int IntervalNextPageMax { get; set; }
        public int IntervalDetailMin { get; set; }
        public int IntervalDetailMax { get; set; }
        public string FilterUrls { get; set; }
    }
}
