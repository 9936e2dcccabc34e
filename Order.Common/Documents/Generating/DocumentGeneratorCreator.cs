/*
 * Two-step contract: a creator's Create supplies a generator, whose Generate returns the document
 * as bytes.
 */
namespace Order.Common.Documents.Generating
{
    public interface IDocumentGeneratorCreator
    {
        IDocumentGenerator Create();
    }

    public interface IDocumentGenerator
    {
        byte[] Generate();
    }
}
