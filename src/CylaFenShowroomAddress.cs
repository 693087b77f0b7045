namespace Obsalin
{
/// <summary>
/// Latitude and longitude are strings rather than numbers, so nothing checks their format or range
/// here, and callers must parse them before doing any distance or map arithmetic.
/// </summary>
public class CylaFenShowroomAddress
    {
        /// <summary>
        /// Pincode of Showroom
        /// </summary>
        public string Pincode { get; set; }
        /// <summary>
        /// Address Line-1 of Showroom
        /// </summary>
        public string addressLine1 { get; set; }
        /// <summary>
        /// Address Line-2(Optional) of Showroom
        /// </summary>
        public string addressLine2 { get; set; }
        /// <summary>
        /// Location of Showroom
        /// </summary>
        public string locality { get; set; }
        /// <summary>
        /// City of Showroom
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// State of Showroom
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// Latitude of Showroom
        /// </summary>
        public string latitude { get; set; }
        /// <summary>
        /// Longitude of Showroom
        /// </summary>
        public string longitude { get; set; }
    }
}
