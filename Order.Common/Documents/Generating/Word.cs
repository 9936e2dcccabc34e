/*
 * Option enums for a split orientation and for kinds of new document, numbered 0 to 3.
 */
namespace Order.Common.Documents.Generating
{
    public enum SplitDirection
    {
        Vertical,
        Horizontal
    }

    public enum WdNewDocumentType 
    {
        wdNewBlankDocument = 0x0,
        wdNewWebPage = 0x1,
        wdNewEmailMessage = 0x2,
        wdNewFrameset = 0x3
    }
}
