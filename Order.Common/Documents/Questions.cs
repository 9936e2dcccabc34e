using System.Linq;

namespace Order.Common.Documents
{
    /// <summary>
    /// Сведения для печатной формы запроса на разъяснения.
    /// </summary>
    public static class Questions
    {
        /// <summary>
        /// Состав комиссии лота для печатной формы запроса: председатель и члены комиссии в виде
        /// "Фамилия И.О." через запятую ("-" вместо неуказанных); возвращает число членов комиссии
        /// вместе с председателем (0, если комиссии нет).
        /// </summary>
        public static int intQuestions(Lot lot, int requestId, out string commission)
        {
            var group = lot == null ? null : lot.EvalGroup;
            if (group == null)
            {
                commission = string.Empty;
                return 0;
            }
            var names = new[] { group.ChairMan }.Concat(group.Expertises)
                .Select(name => Co.ToShortName(name.SetDefault("-")))
                .ToArray();
            commission = string.Join(",", names);
            return names.Length;
        }
    }
}
