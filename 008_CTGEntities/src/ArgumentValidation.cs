/*
 * Static guard checks that throw when an argument is null, an empty string, not positive or
 * negative. Each check first rejects a null parameter name, and messages come from the Resources
 * strings, so the thrown exception carries the name of the argument that failed.
 */
using System;
using CTG_Entities.Properties;


namespace CTG_Entities.Utilities
{
    public sealed class ArgumentValidation
    {
        #region public static functions

        #region CheckForEmptyString
        public static void CheckForEmptyString(string variable, string variableName)
        {
            // A null variable throws ArgumentNullException here before the length is read, and a
            // null name is already caught inside this call because CheckForNullReference tests the
            // name first.
            CheckForNullReference(variable, variableName);

            CheckForNullReference(variableName, "variableName");

            if (variable.Length == 0)
            {

                throw new ArgumentException(string.Format(Resources.ExceptionEmptyString, variableName));
            }
        }
        #endregion

        #region CheckForNullReference
        /// <summary>
        /// The name is tested before the value, so a null name always reports "variableName",
        /// whatever the value is.
        /// </summary>
        public static void CheckForNullReference(object variable, string variableName)
        {
            if (variableName == null)
            {
                throw new ArgumentNullException("variableName");
            }
            if (variable == null)
            {
                throw new ArgumentNullException(variableName);
            }
        }
        #endregion

        #region CheckPositive
        public static void CheckPositive(long l, string variableName)
        {
            CheckForNullReference(variableName, "variableName");

            // Zero fails here as not positive; for example, 0 throws and 1 passes.
            if (l <= 0)
            {
                throw new ArgumentException(Resources.ExceptionArgumentNotPositive, variableName);
            }
        }
        #endregion

        #region CheckNonNegative
        public static void CheckNonNegative(long l, string variableName)
        {
            CheckForNullReference(variableName, "variableName");

            // Zero passes this check; only values below zero throw.
            if (l < 0)
            {
                throw new ArgumentException(Resources.ExceptionArgumentNegative, variableName);
            }
        }

        #endregion

        #endregion
    }
}
