namespace CTG_Entities.Authority
{
    /// <summary>
    /// Indicates the integrated operation types.
    /// </summary>
    public enum EPermission
    {
        /// <summary>
        /// Identifier of user management operations.
        /// </summary>
        UserManagement = 0,
        /// <summary>
        /// Identifier of user viewing operation in user management.
        /// </summary>
        ViewUsers,
        /// <summary>
        /// Identifier of add user operation.
        /// </summary>
        NewUser,
        /// <summary>
        /// Identifier of modify user operation.
        /// </summary>
        ModifyUser,
        /// <summary>
        /// Identifier of reset user password operation.
        /// </summary>
        ResetUserPassword,
        /// <summary>
        /// Identifier of delete user operation.
        /// </summary>
        DeleteUser,
        /// <summary>
        /// Ideitifier of view session operation.
        /// </summary>
        ViewSessions,
        /// <summary>
        /// Identifier of detector configuration operation.
        /// </summary>
        DetectorConfiguration,
        /// <summary>
        /// Identifier of delay setting operation.
        /// </summary>
        DelaySetting,
        /// <summary>
        /// Identifier of cytometer maintenance operation.
        /// </summary>
        CytometerMaintenance,
        /// <summary>
        /// Identifier of event rate setting operation.
        /// </summary>
        EventRateSetting,
        /// <summary>
        /// Identifier of plate calibration operation.
        /// </summary>
        PlateCalibrate
    }
}
