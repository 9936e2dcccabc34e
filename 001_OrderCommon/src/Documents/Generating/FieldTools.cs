using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    public static class FieldTools
    {
        public static string ExtractFieldName(Field field) { return null; }

        public static string ExtractParameterValue(Field field, string parameterName) { return null; }
    }
}
