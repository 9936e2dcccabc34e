using System;
using ORM.Engine;
using ORM.Utils;
using Word=Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;
    /// <summary>
    /// Numbers table rows as "1.", "2.", and so on, with state kept between calls, so Initialize
    /// must run before each fill.
    /// </summary>
    public class RankNumberField: Field
    {
        #region Переменные, в которых хранятся номер столбца, строки и ранга с прошлого раза
        int lastUsedColumn;
        int lastUsedRow;
        int lastUsedRank;
        #endregion
        
        #region Переопределенные методы
        /// <summary>
        /// Переопределенный публичный метод инициализации объекта
        /// </summary>        
        public override void Initialize()
        {
            base.Initialize();
            // MinValue sentinels ensure the first call never counts as a following row and starts
            // at 1.
            this.lastUsedColumn = int.MinValue;
            this.lastUsedRow = int.MinValue;
            this.lastUsedRank = int.MinValue;
        }

        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            int curUsedColumn = mswordField.Result.Cells[1].ColumnIndex;
            // The row is taken from the first cell of the field's result range.
            int curUsedRow = mswordField.Result.Cells[1].Range.Rows.First.Rows.First.RowIndex;
            int curUsedRank;
            
            //Если пришло с другого столбца или строка была не та же и не следующая, то нужно обнулить ранг
            if (this.lastUsedColumn != curUsedColumn || (this.lastUsedRow + 1 != curUsedRow && this.lastUsedRow != curUsedRow))            
                curUsedRank = 1;
            else            
                //Если пришло с той же строки, то ранг тот же
                if (this.lastUsedRow == curUsedRow)
                    curUsedRank = this.lastUsedRank;
                else
                    //Если пришло со следующей строки, то ранг следующий
                    curUsedRank = this.lastUsedRank + 1;

            // State is saved after every call, so calls must arrive in row order for the numbering
            // to increase.
            this.lastUsedColumn = curUsedColumn;
            this.lastUsedRow = curUsedRow;
            this.lastUsedRank = curUsedRank;

            return curUsedRank.ToString() + '.';
        }
        #endregion
    }
}
