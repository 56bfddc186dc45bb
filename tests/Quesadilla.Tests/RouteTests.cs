/*
 * Checks that the solar-system manager, loaded from the star map, returns a route from 1DQ1-A to
 * Sakht with its jump count and end systems, returns the same object when asked again, and gives
 * zero jumps from a system to itself.
 */
using Quesadilla.Classes.SolarSystems;
using Xunit;

namespace Quesadilla.Tests
{
    public class RouteTests
    {
        [Fact]
        public void FindsTheRouteWithTheFewestJumpsAndCachesIt()
        {
            var solarSystems = new SolarSystemManager();
            solarSystems.ReadSolarSystems("Quesadilla.Systems.Json");
            int home = solarSystems.Names["1DQ1-A"];

            // A depth-first search finds 1DQ1-A 8QT-H4 PUIG-F D-W7F0 KBP7-G Sakht, five jumps.
            var path = solarSystems.FindAndCachePath(home, solarSystems.Names["Sakht"]);

            Assert.Equal(4, path.TotalJumps);
            Assert.Equal(home, path.PathSystems[0]);
            // With four jumps the path lists five systems, starting system first, so the last
            // index equals the jump count.
            Assert.Equal(solarSystems.Names["Sakht"], path.PathSystems[4]);
            Assert.Equal("Sakht", path.ToSystemName);
            Assert.Same(path, solarSystems.FindAndCachePath(home, solarSystems.Names["Sakht"]));
            Assert.Equal(0, solarSystems.FindAndCachePath(home, home).TotalJumps);
        }
    }
}
