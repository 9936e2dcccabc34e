namespace Order.Common
{
    public partial class RequestForClarificationDoc
    {
        /// <summary>
        /// Наименование стороны для печатной формы: без пробелов по краям, пустая строка вместо null.
        /// </summary>
        private static string Add(string name)
        {
            return (name ?? string.Empty).Trim();
        }
    }
}
