namespace Order.Common
{
    public partial class Reduction
    {
        /// <summary>
        /// Уровень внимания к строке списка (процедуре, договору): чем выше, тем срочнее.
        /// </summary>
        public enum AttentionLevels
        {
            None = 0,
            Low = 1,
            Medium = 2,
            High = 3
        }
    }
}
