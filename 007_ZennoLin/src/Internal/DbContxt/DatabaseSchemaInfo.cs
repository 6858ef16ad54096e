using System;

namespace ZennoLin.Internal.DbContxt
{
    internal class DatabaseSchemaInfo
    {
        public DatabaseSchemaInfo()
        {
            
        }

        /// <summary>
        ///  When create Entities, set its DatabaseGeneratedOption is None.
        ///  Modify this field after add new Entities or update them.
        /// </summary>
        public static readonly Int32 LatestSchemaVersion = 5;
    }
}
