using System.Reflection;
using ORM.Engine.StoredParams;

namespace Order.Common.StoredQuery
{
    public partial class ContractsQueryParameters
    {
        /// <summary>
        /// The contract filters of the given parameters: their entries, and each settable property of the stored
        /// and paged parameters and of the contract filters, copied from parameters of that kind or else taken
        /// from the entry of the property's name.
        /// </summary>
        public ContractsQueryParameters(StoredParams parameters)
        {
            foreach (var entry in parameters)
            {
                this[entry.Key] = entry.Value;
            }
            foreach (var type in new[] { typeof(StoredParams), typeof(StoredParamsForPagedQuery), typeof(ContractsQueryParameters) })
            {
                foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (!property.CanWrite || property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    object value;
                    if (type.IsInstanceOfType(parameters))
                    {
                        property.SetValue(this, property.GetValue(parameters));
                    }
                    else if (parameters.TryGetValue(property.Name, out value) && (value == null ? !property.PropertyType.IsValueType : property.PropertyType.IsInstanceOfType(value)))
                    {
                        property.SetValue(this, value);
                    }
                }
            }
        }
    }
}
