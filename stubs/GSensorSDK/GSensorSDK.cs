// Stand-in for the HTC G-sensor SDK: the tilt sensor is a device, and this machine has none.
// Each reading comes from the environment variable GSENSOR_VECTOR, "x,y,z" in invariant culture;
// unset, the device stands upright and gravity points straight down the screen: 0,9.8,0.
namespace GSensorSDK
{
    using System;
    using System.Globalization;

    public class GVector
    {
        public double X { get; internal set; }
        public double Y { get; internal set; }
        internal double Z { get; set; }

        /// <summary>
        /// The magnitude of the whole vector, z included.
        /// </summary>
        public double Length
        {
            get
            {
                return Math.Sqrt((X * X) + (Y * Y) + (Z * Z));
            }
        }
    }

    public class HTCGSensor
    {
        public GVector GetGVector()
        {
            string[] parts = (Environment.GetEnvironmentVariable("GSENSOR_VECTOR") ?? "0,9.8,0").Split(',');
            GVector vector = new GVector();
            vector.X = double.Parse(parts[0], CultureInfo.InvariantCulture);
            vector.Y = double.Parse(parts[1], CultureInfo.InvariantCulture);
            vector.Z = double.Parse(parts[2], CultureInfo.InvariantCulture);
            return vector;
        }

        /// <summary>
        /// The stand-in holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
