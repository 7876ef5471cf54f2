namespace SnowStorm.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static CultureInfo _resCulture;
        private static ResourceManager _resMgr;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return _resCulture;
            }
            set
            {
                _resCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resMgr, null))
                {
                    _resMgr = new ResourceManager("SnowStorm.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resMgr;
            }
        }
    }
}
