using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Mobadi.Properties
{
    class Resources
    {
        static ResourceManager _resMgr;

        static CultureInfo _resCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resMgr == null)
                    _resMgr = new ResourceManager("Mobadi.Properties.Resources", typeof(Resources).Assembly);
                return _resMgr;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return _resCulture; }
            set { _resCulture = value; }
        }
    }
}
