/*
 * Default English labels as settable properties. Several names match controls of the settings form
 * (Username, Password, IsSaveOnlyHasPhone), and each text can be replaced on its own.
 */
namespace Obsalin
{
    /// <summary>The labels of the forms.</summary>
    public class TranslationTexts
    {
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only advertisers with a phone";
        public string Interval { get; set; } = "Intervals";
        public string GetList { get; set; } = "Read list";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Read detail";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (one a line)";
        public string ResetDefault { get; set; } = "Reset to default";
        /// <summary>
        /// Describes the FilterPhoneInitial filter, which MakeLead applies only to phones that are
        /// not empty.
        /// </summary>
        public string PhoneInitial { get; set; } = "Only phones that begin with these are kept.";
    }
}
