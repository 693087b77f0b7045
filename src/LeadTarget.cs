namespace Obsalin
{
    /// <summary>An ad queued from the results list, whose advertiser GetDetail reads.</summary>
    public class LeadTarget
    {
        public string Url { get; set; }
        public string Title { get; set; }
        public string UserId { get; set; }
    }
}
