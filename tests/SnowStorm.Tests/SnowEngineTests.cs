/*
 * Tests a 500-slot engine with a 240 by 294 area. Flakes are generated at chosen points, moved
 * through update by extreme or NaN gravity, and read back from the private snowFlakes array
 * through reflection.
 */
using System.Reflection;
using Xunit;

namespace SnowStorm.Tests
{
    public class SnowEngineTests
    {
        /// <summary>
        /// Internal so JobTests can read the same array from the form's engine.
        /// </summary>
        internal static SnowFlake[] FlakesOf(SnowEngine engine)
        {
            return (SnowFlake[]) typeof(SnowEngine).GetField("snowFlakes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
        }

        /// <summary>
        /// The engine's ranges are half-open, [min, max), as its comments state them.
        /// </summary>
        private static void AssertInHalfOpenRange(double value, double min, double max)
        {
            // Assert.InRange includes both ends, so NotEqual shuts out max.
            Assert.InRange(value, min, max);
            Assert.NotEqual(max, value);
        }

        private static SnowEngine EngineWithFlakes(int generated, double x, double y)
        {
            SnowEngine engine = new SnowEngine(500, 240.0, 294.0);
            for (int i = 0; i < generated; i++)
            {
                // Each call fills the next dead slot, so 499 calls leave only the last of the 500
                // dead.
                engine.generateSnowFlake(x, y, 3.0, 3.0);
            }
            return engine;
        }

        [Theory]
        [InlineData(1000.0, 0.0, 236.0)]
        [InlineData(-1000.0, 0.0, 4.0)]
        [InlineData(0.0, 1000.0, 290.0)]
        [InlineData(0.0, -1000.0, 4.0)]
        public void UpdateKeepsFlakesFourPixelsInsideEachEdge(double xG, double yG, double edge)
        {
            SnowEngine engine = EngineWithFlakes(500, 240.0, 294.0);
            engine.update(xG, yG);
            // An xG of ±1000 is checked on x, otherwise yG on y: +1000 pins flakes to 240-4=236 or
            // 294-4=290, and -1000 pins them to 4.
            Assert.All(FlakesOf(engine), flake => Assert.Equal(edge, xG != 0.0 ? flake.x : flake.y));
        }

        [Fact]
        public void NaNDirectionReplacesFlakesInsideTheMargin()
        {
            // The flakes start in the corner, at 1 to 2 px, outside the 5 px margin.
            SnowEngine engine = EngineWithFlakes(500, 1.0, 1.0);
            // NaN gravity must put every flake back in [5, 236) by [5, 290).
            engine.update(double.NaN, double.NaN);
            Assert.All(FlakesOf(engine), flake =>
            {
                AssertInHalfOpenRange(flake.x, 5.0, 236.0);
                AssertInHalfOpenRange(flake.y, 5.0, 290.0);
            });
        }

        [Fact]
        public void GenerateSnowFlakeFillsTheNextDeadSlotWithinTheStatedRanges()
        {
            // Arguments 240 and 147 bound positions to [1, 241) and [1, 148), one past each
            // argument.
            SnowFlake[] flakes = FlakesOf(EngineWithFlakes(499, 240.0, 147.0));
            Assert.Equal(SnowFlake.SNOW_FLAKE_IS_DEAD, flakes[499].state);
            for (int i = 0; i < 499; i++)
            {
                Assert.Equal(SnowFlake.SNOW_FLAKE_IN_AIR, flakes[i].state);
                AssertInHalfOpenRange(flakes[i].x, 1.0, 241.0);
                AssertInHalfOpenRange(flakes[i].y, 1.0, 148.0);
                AssertInHalfOpenRange(flakes[i].xv, 1.75, 5.75);
                AssertInHalfOpenRange(flakes[i].yv, 1.75, 5.75);
            }
        }
    }
}
