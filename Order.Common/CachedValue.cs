namespace Order.Common
{
    using System;

    /// <summary>
    /// A value read through its loader and kept for the given time; after that the next read
    /// calls the loader again.
    /// </summary>
    public class CachedValue<T>
    {
        private readonly Func<T> _loader;
        private readonly TimeSpan _lifeTime;
        private readonly object _sync = new object();
        private T _value;
        private DateTime _loadedAt = DateTime.MinValue;
        private bool _loaded;

        public CachedValue(Func<T> loader, TimeSpan lifeTime)
        {
            _loader = loader;
            _lifeTime = lifeTime;
        }

        public T Value
        {
            get
            {
                lock (_sync)
                {
                    if (!_loaded || DateTime.Now - _loadedAt >= _lifeTime)
                    {
                        _value = _loader();
                        _loadedAt = DateTime.Now;
                        _loaded = true;
                    }
                    return _value;
                }
            }
        }
    }
}
