/*
 * Carries a system's id, name, coordinates and connection array, without SolarSystem's regex,
 * vector or alert-time members.
 */
namespace Quesadilla.Classes.SolarSystems
{
    public class SolarSystemData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public SolarSystemConnectionData[] ConnectedTo { get; set; }
    }
}
