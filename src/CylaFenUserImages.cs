namespace Obsalin
{
/// <summary>
/// Plain data holder with no validation, so any value, including null strings or a zero or negative
/// height, passes through unchanged; the lowercase property names stay as they are, since
/// serializers that match names exactly rely on them.
/// </summary>
public class CylaFenUserImages
    {
        /// <summary>
        /// The identifier of the external service/ or identification from vendor
        /// </summary>
        public string external_id { get; set; }
        /// <summary>
        /// Image height
        /// </summary>
        public int height { get; set; }
        /// <summary>
        /// Identification of the image
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// The URL of the image. This includes the file name and image size
        /// </summary>
        public string Url { get; set; }
    }
}
