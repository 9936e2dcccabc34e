namespace Order.Common.Config {
    /// <summary>
    /// The environment a build targets; GlobalConfig.TargetEnviroment reports it.
    /// </summary>
    public enum TargetEnviroment {
        Default = 0,
        BEE,
        EV3
    }
}
