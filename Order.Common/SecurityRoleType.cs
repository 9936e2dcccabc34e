namespace Order.Common
{
    /// <summary>
    /// Тип роли пользователя на сервере.
    /// </summary>
    public enum SecurityRoleType
    {
        ClientUnregistered = 0,
        ClientRegistered = 1
    }

    /// <summary>
    /// Область, в которой определяется роль пользователя.
    /// </summary>
    public enum ScopeType
    {
        Default = 0
    }
}
