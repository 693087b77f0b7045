namespace Obsalin
{
    /// <summary>
    /// App settings
    /// </summary>
    public class AppSettings
    {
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

        /// <summary>
        /// Constructor
        /// </summary>
        public AppSettings()
        {
            Username = "";
            Password = "";
            PhoneFormat = global::Module1.SERT("", 63871547);
            FilterPhoneInitial = global::Module1.SERT("鄨", 1222873374);
            IsSaveOnlyHasPhone = false;
            IntervalListMin = 1;
            IntervalListMax = 5;
            IntervalNextPageMin = 1;
            IntervalNextPageMax = 5;
            IntervalDetailMin = 1;
            IntervalDetailMax = 5;
            FilterUrls = global::Module1.SERT("", 1483690610);
        }
    }
}
