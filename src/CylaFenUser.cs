/*
 * Wraps a single CylaFenUserData in its data property.
 */
namespace Obsalin
{
    public class CylaFenUser
    {
        public CylaFenUserData data { get; set; }
    }
}
