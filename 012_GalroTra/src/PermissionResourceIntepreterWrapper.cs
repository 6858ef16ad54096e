/*
 * Forwards lookups of localized strings for permission resources to PermissionResourceIntepreter,
 * passing the resource id and culture unchanged.
 */
using System.Globalization;
using TelviVel.RecordInfo.UserMgt;

namespace GalroTra
{
    public static class PermissionResourceIntepreterWrapper
    {
        public static string GetLocalizedString(string resourceId, CultureInfo cultureInfo)
        {
            return PermissionResourceIntepreter.GetLocalizedString(resourceId, cultureInfo);
        }
    }
}
