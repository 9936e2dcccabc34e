// The document model namespace that the complaint execution commands import; nothing of it is used yet.
namespace Order.Domain.DocumentModel
{
}
