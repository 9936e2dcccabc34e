// The namespace of the order services' common types; the participant file imports it.
namespace Order.Services.Common
{
}
