// Stands in for the data request service's enumerations that the list queries read from their
// parameters and result rows.
namespace RequestDataRequests
{
    public enum EnumRole { }

    public enum EnumContractType
    {
        Customers = 0,
        Suppliers = 1
    }

    public enum EnumLifeCycleType { }

    public enum EnumContractCorrespondType { }

    public enum EnumEFTaskState
    {
        None = 0,
        Complete = 1
    }
}
