/*
 * Exposes two error message texts from the assembly resources, read on every access rather than
 * stored, so they follow the resource culture in effect at each call.
 */
using CommonDefinition.Properties;

namespace CommonDefinition.Utilities
{
    public static class AppExceptionMessage
    {
        public static string ApplicationError
        {
            get
            {
                return Resources.ApplicationErrorMessage;
            }
        }

        public static string DatabaseCanNotOpenError
        {
            get
            {
                return Resources.DatabaseCanNotOpenErrorMessage;
            }
        }
    }
}
