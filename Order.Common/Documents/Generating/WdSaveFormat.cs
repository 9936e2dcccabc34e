/*
 * Names integer save-format codes for generated documents; every member sets its value explicitly,
 * so the numbers do not depend on declaration order.
 */
namespace Order.Common.Documents.Generating
{
    public enum WdSaveFormat : int
    {
        wdFormatDocument = 0,
        wdFormatDOSText = 4,
        wdFormatDOSTextLineBreaks = 5,
        wdFormatEncodedText = 7,
        wdFormatFilteredHTML = 10,
        wdFormatHTML = 8,
        wdFormatRTF = 6,
        wdFormatTemplate = 1,
        wdFormatText = 2,
        wdFormatTextLineBreaks = 3,
        wdFormatUnicodeText = 7,
        wdFormatWebArchive = 9,
    }
}
