using ORM.Engine;

namespace Order.Common
{
    public partial class ComplaintFile
    {
        private static PathsCollection _categoryMap;
        private static bool _categoryMapAsked;

        /// <summary>
        /// The complaint file's map of the base attributes under its own keys. The first look finds it not built
        /// (null), and AllBaseAttributes then fills it; from then on it is the map.
        /// </summary>
        private static PathsCollection _categoryBaseAttributesPath
        {
            get
            {
                if (_categoryMap == null)
                {
                    if (!_categoryMapAsked)
                    {
                        _categoryMapAsked = true;
                        return null;
                    }
                    _categoryMap = new PathsCollection();
                }
                return _categoryMap;
            }
        }
    }
}
