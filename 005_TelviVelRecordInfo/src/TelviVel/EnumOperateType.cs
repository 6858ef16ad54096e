namespace TelviVel
{
    /// <summary>
    /// This is the top-level category of a logged operation and lines up with the Experiment,
    /// System and UserManagement prefixes of EnumOperateID.
    /// </summary>
    public enum EnumOperateType
    {
        /// <summary>
        /// 实验
        /// </summary>
        Experiment,

        /// <summary>
        /// 系统配置
        /// </summary>
        System,

        /// <summary>
        /// 用户管理
        /// </summary>
        UserManagement
    }
}
