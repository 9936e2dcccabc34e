namespace Order.Common
{
public partial class Contract {
    /// <summary>The kind of object a synchronisation reference names: the entity type's name.</summary>
    public string Type { get { return GetType().Name; } }
}
}
