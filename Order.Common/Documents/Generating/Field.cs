/*
 * Base type for template fields. It holds a name, aliases and a required flag, and decides whether
 * a given Word field belongs to it. Subclasses supply the value through GetValue and may reset
 * per-run state in Initialize.
 */
using System;
using Word=Microsoft.Office.Interop.Word;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;
    public partial class Field
    {
        public string Name { get; private set; }
        public string[] Aliases { get; private set; }
        public bool IsRequired { get; private set; } //Является ли поле обязательным

        #region Конструкторы
        public Field(string name, string[] aliases, bool isRequired)
        {
            this.Name = name;
            this.Aliases = aliases;
            this.IsRequired = isRequired;
        }
        #endregion

        #region Публичные методы
        public bool IsMatched(Word.Field field)
        {
            string fieldCodeText = field.Code.Text.Trim();
            // The name must equal the whole trimmed code text, ignoring case. For example, code "
            // ORDERDATE " matches the name "OrderDate".
            if (string.Equals(fieldCodeText, this.Name, StringComparison.InvariantCultureIgnoreCase) == true)
                return true;
            else
            {
                foreach (string fieldCodeAlias in this.Aliases)
                {
                    string trimmedFieldCodeAlias = fieldCodeAlias.Trim();
                    // Aliases match differently: as case-sensitive substrings anywhere in the code
                    // text. For example, alias "Date" matches code "OrderDate" but not
                    // "ORDERDATE".
                    if (fieldCodeText.Contains(trimmedFieldCodeAlias) == true)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Метод, вызывается после создания объекта, который нужно проинициализировать
        /// </summary>        
        public virtual void Initialize() { }

        public virtual partial object GetValue(BaseObject baseObject, Word.Field mswordField);
        #endregion
    }
}
