using System;

namespace CTG_Entities.Authority
{
    /// <summary>
    /// This is the base class for all authority kind classes.
    /// </summary>
    public class AuthorityBase
    {
        protected AuthorityBase()
        {

        }

        /// <summary>
        /// This event will be fired when the permission property is changed.
        /// </summary>
        public event EventHandler<EPermission> PropertyChanged;

        /// <summary>
        /// Notify the observers who subscribe the event which property has been changed.
        /// </summary>
        /// <param name="permission">
        /// The permission identifies the property.
        /// </param>
        protected void NotifyPropertyChanged(EPermission permission)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, permission);
        }
    }
}
