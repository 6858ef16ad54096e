namespace CTG_Cytometer_EDC
{
    /// <summary>
    /// Deployment switches of the cytometer configuration. The upgrade program turns directory
    /// creation off, so an upgrade only touches folders that are already installed.
    /// </summary>
    public static class CTG_CytometerConfigDeploymentSetting
    {
        public static bool NeedCreateDirectory { get; set; } = true;
    }
}
