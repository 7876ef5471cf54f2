/*
 * Drives the SnowStorm form end to end. It renders the form to a bitmap and scans for
 * snow-coloured pixels. It fakes timer ticks by invoking the private tick handler through
 * reflection while GSENSOR_VECTOR holds a sideways tilt. It also clicks the Exit menu item. Flake
 * positions come from the form's private engine through SnowEngineTests.FlakesOf.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share Mono's one Windows Forms driver, and the tilt test sets the sensor's variable.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SnowStorm.Tests
{
    public class JobTests
    {
        private static SnowFlake[] FlakesOf(SnowStorm form)
        {
            object engine = typeof(SnowStorm).GetField("snowEngine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            return SnowEngineTests.FlakesOf((SnowEngine) engine);
        }

        [Fact]
        public void StartShowsTheDaysPictureUnderFlakesInTheUpperHalf()
        {
            using (SnowStorm form = new SnowStorm())
            {
                Rectangle area = form.ClientRectangle;
                Bitmap shot = new Bitmap(area.Width, area.Height);
                form.DrawToBitmap(shot, area);

                // Even days of the year expect SnowMan1 and odd days SnowMan2; the pixel 10 px in
                // from the bottom-left corner lies below where flakes start.
                Bitmap picture = DateTime.Now.DayOfYear % 2 == 0 ? PicturesResource.SnowMan1 : PicturesResource.SnowMan2;
                Assert.Equal(picture.GetPixel(10, area.Height - 10).ToArgb(), shot.GetPixel(10, area.Height - 10).ToArgb());
                int snow = Color.Snow.ToArgb();
                // Stays -1 if no pixel is Color.Snow, which the lower bound of 0 rejects; the scan
                // keeps the last, lowest matching row.
                int lowestFlakeRow = -1;
                for (int y = 0; y < area.Height; y++)
                {
                    for (int x = 0; x < area.Width; x++)
                    {
                        if (shot.GetPixel(x, y).ToArgb() == snow)
                        {
                            lowestFlakeRow = y;
                        }
                    }
                }
                // A flake's centre starts above half the height plus one, and its circle reaches 4 px below that.
                Assert.InRange(lowestFlakeRow, 0, (area.Height / 2) + 4);
            }
        }

        [Fact]
        public void TiltSidewaysCarriesEveryFlakeToThatEdge()
        {
            string saved = Environment.GetEnvironmentVariable("GSENSOR_VECTOR");
            // X=9.8, Y=0 points gravity along +x, toward the right edge; the sensor reads the
            // variable on every call.
            Environment.SetEnvironmentVariable("GSENSOR_VECTOR", "9.8,0,0");
            try
            {
                using (SnowStorm form = new SnowStorm())
                {
                    // Flakes must stop 4 px inside the edge, compared with exact double equality;
                    // a 240 px width gives 236.
                    double rightEdge = form.ClientRectangle.Width - 4.0;
                    MethodInfo tick = typeof(SnowStorm).GetMethod("snowTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The slowest flake moves 1.75 px a tick, so 200 ticks cross the whole width.
                    for (int i = 0; i < 200; i++)
                    {
                        // Calling the handler directly needs no running timer or message loop.
                        tick.Invoke(form, new object[] { null, EventArgs.Empty });
                    }
                    Assert.All(FlakesOf(form), flake => Assert.Equal(rightEdge, flake.x));
                }
            }
            finally
            {
                // A null saved value deletes the variable, so later tests see the upright default
                // again.
                Environment.SetEnvironmentVariable("GSENSOR_VECTOR", saved);
            }
        }

        [Fact]
        public void ExitMenuClosesAndDisposesTheWindow()
        {
            // Not in a using block, because clicking Exit must dispose the form itself.
            SnowStorm form = new SnowStorm();
            form.Show();
            MenuItem exit = form.Menu.MenuItems[0];
            Assert.Equal("Exit", exit.Text);
            exit.PerformClick();
            Assert.True(form.IsDisposed);
        }
    }
}
