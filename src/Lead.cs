namespace Obsalin
{
    /// <summary>An advertiser kept from a run: one row of the results.</summary>
    public class Lead
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Url { get; set; }
    }
}
