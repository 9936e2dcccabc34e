using Order.Common.Config;

namespace Order.Common
{
    /// <summary>
    /// The configuration of the running platform.
    /// </summary>
    public static class Current_Config
    {
        /// <summary>
        /// The environment the platform runs in (GlobalConfig.TargetEnviroment).
        /// </summary>
        public static TargetEnviroment Target_Enviroment
        {
            get { return GlobalConfig.TargetEnviroment; }
        }
    }
}
