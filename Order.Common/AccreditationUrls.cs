using System;

namespace Order.Common
{
    /// <summary>
    /// Адреса сайтов аккредитации участников (загружаются процессором площадки).
    /// </summary>
    [Serializable]
    public class AccreditationUrls
    {
    }
}
