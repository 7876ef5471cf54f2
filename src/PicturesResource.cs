/*
 * Gives typed access to the bitmaps embedded under the resource name SnowStorm.PicturesResource.
 * It loads them through one shared ResourceManager that is created on first use. Each bitmap
 * property asks that manager for its named object, using whatever culture is set in Culture.
 */
namespace SnowStorm
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode]
    internal class PicturesResource
    {
        private static CultureInfo resourceCulture;
        /// <summary>
        /// Stays null until the ResourceManager getter first runs; every later call reuses the same
        /// instance.
        /// </summary>
        private static ResourceManager resourceMan;

        internal PicturesResource()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("SnowStorm.PicturesResource", typeof(PicturesResource).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// The cast assumes the resource named snow is stored as a bitmap; while Culture is left
        /// null, the lookup uses the current UI culture.
        /// </summary>
        internal static Bitmap snow
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("snow", resourceCulture);
            }
        }

        internal static Bitmap SnowMan1
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("SnowMan1", resourceCulture);
            }
        }

        internal static Bitmap SnowMan2
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("SnowMan2", resourceCulture);
            }
        }
    }
}
