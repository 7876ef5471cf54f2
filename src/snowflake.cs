/*
 * Holds the mutable state of one snowflake: position, velocity and a state code of dead (0), on
 * the ground (1) or in the air (2). New flakes start dead with everything zeroed.
 */
namespace SnowStorm
{
    internal class SnowFlake
    {
        public int state;
        public static int SNOW_FLAKE_IN_AIR = 2;
        public static int SNOW_FLAKE_IS_DEAD = 0;
        public static int SNOW_FLAKE_ON_GROUND = 1;
        public int type;
        public int lifetime;
        public double x;
        public double y;
        public double xv;
        public double yv;

        public SnowFlake()
        {
            reset();
        }

        private void reset()
        {
            state = SNOW_FLAKE_IS_DEAD;
            type = 0;
            x = 0.0;
            y = 0.0;
            xv = 0.0;
            yv = 0.0;
        }
    }
}
