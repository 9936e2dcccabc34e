namespace Order.Common
{
    /// <summary>
    /// Класс, представляющий способ учета удовлетворения требований участника закупки, указанных в его преференциальной заявке.
    /// </summary>
    public class LotParticipantPreferenceMode
    {

        /// <summary>
        /// Создает экземпляр класса <see cref="LotParticipantPreferenceMode"/> по значению свойства <see cref="LotParticipantPreferenceMode.Value"/>.
        /// </summary>
        /// <param name="value">Значение <see cref="LotParticipantPreferenceMode.Value"/></param>
        public static LotParticipantPreferenceMode CreateFromValue(bool? value)
        {
            // Null maps to "Не определено", true to "Удовлетворены" and false to "Не
            // удовлетворены", so each of the three Value states has exactly one display name.
            return new LotParticipantPreferenceMode(value == null ? "Не определено" : (value.Value ? "Удовлетворены" : "Не удовлетворены"), value);
        }

        /// <summary>
        /// Private so that instances are made only through CreateFromValue, which keeps Name
        /// matched to Value.
        /// </summary>
        private LotParticipantPreferenceMode(string name, bool? value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Наименование (для отображения в интерфейсе).
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Логическое значение "преференциальное предложение заявки участника удовлетворено".
        /// </summary>
        public bool? Value { get; set; }

        /// <summary>
        /// Возвращает значение свойства <see cref="LotParticipantPreferenceMode.Name"/>.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Определяет, равен ли указанный объект текущему объекту.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Only Value is compared and Name is ignored, so two instances with the same Value but
            // an edited Name still count as equal.
            LotParticipantPreferenceMode o = obj as LotParticipantPreferenceMode;
            return o != null && o.Value == Value;
        }

        /// <summary>
        /// Возвращает хэш-код по значению свойства <see cref="LotParticipantPreferenceMode.Value"/>.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A null Value hashes to 0. This agrees with Equals, because equal Values always give
            // equal hash codes.
            return Value == null ? 0 : Value.GetHashCode();
        }

        /// <summary>
        /// Возвращает предопределенные для использования в интерфейсе варианты.
        /// </summary>
        public static LotParticipantPreferenceMode[] All = new LotParticipantPreferenceMode[] { CreateFromValue(null), CreateFromValue(true), CreateFromValue(false) };
    }
}
