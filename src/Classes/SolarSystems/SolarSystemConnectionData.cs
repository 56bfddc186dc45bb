/*
 * Describes one link to another system by id, flagged when regional.
 */
namespace Quesadilla.Classes.SolarSystems
{
    public class SolarSystemConnectionData
    {
        public int ToSystemId { get; set; }
        public bool IsRegional { get; set; }
    }
}
