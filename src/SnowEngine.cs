/*
 * Simulates a fixed pool of snowflakes that drift along a gravity vector and stay inside a
 * rectangle. The constructor fills the pool with dead flakes, and generateSnowFlake turns the
 * first dead one into a flying flake. Update moves every flake and clamps it to the bounds, and
 * render paints each one as a small circle.
 */
namespace SnowStorm
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    internal class SnowEngine
    {
        private ImageAttributes attrib;
        private int count;
        private static Image flakeImage;
        private double gravity;
        private double[] height;
        private Random rand;
        private SnowFlake[] snowFlakes;
        private SolidBrush snowBrush = new SolidBrush(Color.Snow);
        private double wind;
        private double xMax;
        private double yMax;

        static SnowEngine()
        {
            flakeImage = new Bitmap(PicturesResource.snow);
        }

        public SnowEngine(int count, double xMax, double yMax)
        {
            this.count = count;
            this.xMax = xMax;
            this.yMax = yMax;
            rand = new Random();
            snowFlakes = new SnowFlake[count];
            for (int i = 0; i < snowFlakes.Length; i++)
            {
                snowFlakes[i] = new SnowFlake();
            }
            gravity = 0.0;
            wind = 0.0;
            attrib = new ImageAttributes();
            attrib.SetColorKey(Color.Black, Color.Black);
        }

        /// <summary>
        /// Takes the first dead slot; with none left, index stays -1 and the array access throws,
        /// so call it at most count times. Position lands in [1, x+1) and [1, y+1), and speed in
        /// [1.75, xv+2.75), because rnd widens its upper end by one.
        /// </summary>
        public void generateSnowFlake(double x, double y, double xv, double yv)
        {
            int index = -1;
            for (int i = 0; i < count; i++)
            {
                if (snowFlakes[i].state == SnowFlake.SNOW_FLAKE_IS_DEAD)
                {
                    index = i;
                    break;
                }
            }
            snowFlakes[index].state = SnowFlake.SNOW_FLAKE_IN_AIR;
            snowFlakes[index].x = rnd(1.0, x);
            snowFlakes[index].y = rnd(1.0, y);
            snowFlakes[index].xv = rnd(1.75, 1.75 + xv);
            snowFlakes[index].yv = rnd(1.75, 1.75 + yv);
        }

        public void render(Graphics g)
        {
            for (int i = 0; i < count; i++)
            {
                g.FillEllipse(snowBrush, (int) (snowFlakes[i].x - 4.0), (int) (snowFlakes[i].y - 4.0), 8, 8);
            }
        }

        public int rnd(int min, int max)
        {
            return rand.Next(min, max);
        }

        public double rnd(double min, double max)
        {
            // Returns a value in [min, max+1), not [min, max): rnd(1.0, 240.0) can give up to just
            // under 241.
            return (min + (rand.NextDouble() * ((max - min) + 1.0)));
        }

        public void setGravity(double g)
        {
            gravity = g;
        }

        public void setWind(double w)
        {
            wind = w;
        }

        public void update(double xG, double yG)
        {
            for (int i = 0; i < count; i++)
            {
                snowFlakes[i].x += snowFlakes[i].xv * xG;
                snowFlakes[i].y += snowFlakes[i].yv * yG;
                // A NaN coordinate, as when the caller divides by a zero-length gravity vector, is
                // replaced by a random point at least 5 from each edge.
                if (double.IsNaN(snowFlakes[i].x))
                {
                    snowFlakes[i].x = this.rnd(5.0, xMax - 5.0);
                }
                if (double.IsNaN(snowFlakes[i].y))
                {
                    snowFlakes[i].y = this.rnd(5.0, yMax - 5.0);
                }
                // Clamping to [4, max-4] keeps the 8-pixel circle drawn by render fully inside;
                // with xMax 240, x stays within 4..236.
                if (snowFlakes[i].x > (xMax - 4.0))
                {
                    snowFlakes[i].x = xMax - 4.0;
                }
                if (snowFlakes[i].x < 4.0)
                {
                    snowFlakes[i].x = 4.0;
                }
                if (snowFlakes[i].y > (yMax - 4.0))
                {
                    snowFlakes[i].y = yMax - 4.0;
                }
                if (snowFlakes[i].y < 4.0)
                {
                    snowFlakes[i].y = 4.0;
                }
            }
        }
    }
}
