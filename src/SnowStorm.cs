/*
 * Main window that shows a snowman under falling snow steered by the device's G-sensor. A 25 ms
 * timer reads the sensor, normalises the vector, lets SnowEngine move the flakes, then invalidates
 * the form. OnPaint composes the frame in an off-screen bitmap and copies it to the screen. The
 * sensor is disposed when the window closes.
 */
namespace SnowStorm
{
    using GSensorSDK;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class SnowStorm : Form
    {
        private Bitmap bmp;
        private IContainer components;
        private MenuItem exitMenuItem;
        private GVector gvec = new GVector();
        private HTCGSensor HTCSensor = new HTCGSensor();
        private Image SnowMan;
        private MainMenu mainMenu;
        private int numberOfSnowFlakes = 401;
        private SnowEngine snowEngine;
        private Timer snowTimer;

        public SnowStorm()
        {
            InitializeComponent();
            // Sized after InitializeComponent has maximised the form, so the buffer and the engine
            // bounds match the client area at startup.
            bmp = new Bitmap(base.ClientRectangle.Width, base.ClientRectangle.Height);
            // Alternates the snowman picture by whether the day of the year is even or odd.
            if (DateTime.Now.DayOfYear % 2 == 0)
            {
                SnowMan = new Bitmap(PicturesResource.SnowMan1);
            }
            else
            {
                SnowMan = new Bitmap(PicturesResource.SnowMan2);
            }

            snowEngine = new SnowEngine(numberOfSnowFlakes, base.ClientRectangle.Width, base.ClientRectangle.Height);
            for (int i = 0; i < numberOfSnowFlakes; i++)
            {
                // Spawns every slot once, in the upper half: y is Height/2 with integer division.
                snowEngine.generateSnowFlake(base.ClientRectangle.Width, base.ClientRectangle.Height / 2, 3.0, 3.0);
            }
        }

        private void DrawSnowman(Graphics g)
        {
            g.DrawImage(SnowMan, 0, 0);
        }

        private void exit_click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void SnowStorm_Closing(object sender, CancelEventArgs e)
        {
            HTCSensor.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SnowStorm));
            mainMenu = new MainMenu();
            exitMenuItem = new MenuItem();
            snowTimer = new Timer();
            base.SuspendLayout();
            mainMenu.MenuItems.Add(exitMenuItem);
            exitMenuItem.Text = "Exit";
            exitMenuItem.Click += new EventHandler(exit_click);

            snowTimer.Enabled = true;
            snowTimer.Interval = 25;
            snowTimer.Tick += new EventHandler(snowTimer_Tick);

            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            base.ClientSize = new Size(240, 294);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Location = new Point(0, 0);
            base.Menu = mainMenu;
            base.Name = "SnowStorm";
            this.Text = "SnowStorm";
            base.WindowState = FormWindowState.Maximized;
            base.Closing += new CancelEventHandler(SnowStorm_Closing);
            base.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = Graphics.FromImage(bmp);
            g.FillRectangle(Brushes.White, 0, 0, bmp.Width, bmp.Height);
            DrawSnowman(g);
            snowEngine.render(g);
            pe.Graphics.DrawImage(bmp, 0, 0, base.ClientRectangle, GraphicsUnit.Pixel);
            g.Dispose();
        }

        /// <summary>
        /// Left empty so the background is not erased before OnPaint, which repaints the whole area
        /// from the buffer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        private void snowTimer_Tick(object sender, EventArgs e)
        {
            gvec = HTCSensor.GetGVector();
            double xG = gvec.X / gvec.Length;
            double yG = gvec.Y / gvec.Length;
            snowEngine.update(xG, yG);
            base.Invalidate();
        }
    }
}
