/*
 * Default English texts as settable properties, so any one can be replaced while the others keep
 * these values.
 */
namespace Obsalin
{
    /// <summary>The messages of a run.</summary>
    public class TranslationStrings
    {
        public string NoResultStop { get; set; } = "No result: stopped.";
        public string ReachedLimitList { get; set; } = "End of the list reached.";
        public string ReachedLimitScroll { get; set; } = "Scroll limit reached";
        public string ReachedLimitTarget { get; set; } = "Target limit reached";
        public string Data { get; set; } = "data";
        public string GoToPage { get; set; } = "Go to page";
        public string LinkNextPageNotFound { get; set; } = "Link to the next page not found.";
    }
}
