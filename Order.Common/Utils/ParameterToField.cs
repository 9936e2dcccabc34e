#region Usings

using Order.Common.Commands.CustomParameterCommands;

#endregion

namespace Order.Common.Utils
{
    /// <summary>
    /// Класс для определения сопоставления параметров и полей записи в Регистре
    /// </summary>
    public class ParameterToField
    {
        #region Fields

        /// <summary>
        /// Параметр
        /// </summary>
        private Commands.CustomParameterCommands.CustomParameterName parameter;
        
        /// <summary>
        /// Поле в записи Регистра
        /// </summary>
        private string field;
        
        #endregion
        
        #region Properties

        /// <summary>
        /// Параметр
        /// </summary>
        public Commands.CustomParameterCommands.CustomParameterName Parameter
        {
            get { return parameter; }
            private set { parameter = value; }
        }

        /// <summary>
        /// Поле в записи Регистра
        /// </summary>
        public string Field
        {
            get { return field; }
            private set { field = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="field"></param>
        public ParameterToField(Commands.CustomParameterCommands.CustomParameterName parameter, string field)
        {
            // Both values are set only here. The private setters make the pair fixed after
            // construction.
            Parameter = parameter;
            Field = field;
        }
        
        #endregion

    }
}
