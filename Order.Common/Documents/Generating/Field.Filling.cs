using System;
using System.Globalization;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;

    /// <summary>
    /// What MSWordDocumentGenerator needs of a field: the text it is found by in the template, its
    /// value for an object, the text put for an empty value, the table cell it goes to and how the
    /// value is written.
    /// </summary>
    public partial class Field
    {
        private readonly Func<BaseObject, Word.Field, object> _getValue;
        private string _findString;

        protected Field()
            : this(null, new string[0], false)
        {
        }

        /// <summary>
        /// A field named as in the template whose value the delegate gives.
        /// </summary>
        public Field(string name, Func<BaseObject, Word.Field, object> getValue)
            : this(name, new string[0], false)
        {
            _getValue = getValue;
        }

        /// <summary>
        /// The delegate's value; null for a field made without one.
        /// </summary>
        public virtual partial object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            return _getValue == null ? null : _getValue(baseObject, mswordField);
        }

        /// <summary>
        /// The template field's text this field fills (its shown result); the name unless set.
        /// </summary>
        public virtual string FindString
        {
            get { return _findString ?? Name; }
            set { _findString = value; }
        }

        /// <summary>
        /// Written in place of an empty value; with none the template field stays as it is.
        /// </summary>
        public string NullString { get; set; }

        /// <summary>
        /// The number (from 1) of the row's cell the value goes to.
        /// </summary>
        public string CellIndex { get; set; }

        /// <summary>
        /// The format of the value (e.g. "dd.MM.yyyy" or "N2"); null writes it as it is.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// The template field found by the last Goto.
        /// </summary>
        public Word.Field WordField { get; private set; }

        /// <summary>
        /// The value for a data object (a row's object in a table), read with the template field
        /// found last.
        /// </summary>
        public object Value(object dataObject)
        {
            return GetValue(dataObject as BaseObject, WordField);
        }

        /// <summary>
        /// Selects the first template field of the document that shows FindString; false when the
        /// document has none.
        /// </summary>
        public bool Goto(Word.Document document)
        {
            WordField = document.Fields.Cast<Word.Field>().FirstOrDefault(f => f.Result.Text == FindString);
            if (WordField == null)
                return false;
            WordField.Result.Select();
            return true;
        }

        public FieldFormat GetFieldFormat()
        {
            return new FieldFormat(Format);
        }
    }

    /// <summary>
    /// Writes a field's value as text: null as an empty string, a formattable value with the
    /// format given (Russian culture), anything else by ToString.
    /// </summary>
    public class FieldFormat
    {
        private static readonly CultureInfo Culture = new CultureInfo("ru-RU");

        public FieldFormat(string format)
        {
            Format = format;
        }

        public string Format { get; private set; }

        public string FormatValue(object value)
        {
            if (value == null)
                return string.Empty;
            var formattable = value as IFormattable;
            if (formattable != null)
                return formattable.ToString(Format, Culture);
            return value.ToString();
        }
    }
}
