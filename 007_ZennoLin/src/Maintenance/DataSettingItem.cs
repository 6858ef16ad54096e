namespace ZennoLin.Maintenance
{
    /// <summary>
    /// The data maintenance setting item
    /// </summary>
    public class DataSettingItem
    {
        #region Constructor(s)
        /// <summary>
        /// To create the SettingItem for insertion and query.
        /// </summary>
        /// <param name="settingItemId">The setting item id</param>
        /// <param name="settingItemValue">The setting item value, put null if it is to delete</param>
        public DataSettingItem(DataMaintenanceSettingItemId settingItemId, string settingItemValue)
        {
            // Public creation never marks a value as default. A null value means the setting is to
            // be deleted.
            SettingItemId = settingItemId;
            SettingItemValue = settingItemValue;
            IsDefaultValue = false;
        }
        
        /// <summary>
        /// To create the SettingItem for data initialization.
        /// </summary>
        /// <param name="settingItemId">The setting item id</param>
        /// <param name="settingItemValue">The setting item value</param>
        /// <param name="isDefaultValue">Is it a default value</param>
        internal DataSettingItem(DataMaintenanceSettingItemId settingItemId, string settingItemValue, bool isDefaultValue)
        {
            // The internal overload exists only for initialization data, where the default flag is
            // chosen.
            SettingItemId = settingItemId;
            SettingItemValue = settingItemValue;
            IsDefaultValue = isDefaultValue;
        }

        #endregion  // Constructor(s)
        
        #region Properties
        /// <summary>
        /// The setting item id
        /// </summary>
        public DataMaintenanceSettingItemId SettingItemId { get; internal set; }
        
        /// <summary>
        /// The setting item value
        /// </summary>
        public string SettingItemValue { get; internal set; }
        
        /// <summary>
        /// Is it a default value
        /// </summary>
        public bool IsDefaultValue { get; internal set; }
        #endregion
    }
}
