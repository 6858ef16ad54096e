/*
 * Reads permission records from the shared database context, either all of them at once or a
 * single one by its enum id.
 */
using CTG_Entities;
using CTG_Entities.Constants;
using CTG_Entities.Utilities;
using ZennoLin.Internal.DbContxt;

namespace GalroTra
{
    internal class DALVEVIK_Permission : IPermission
    {
    	private readonly AppDbContext _AppDbContext;
		public DALVEVIK_Permission( AppDbContext context )
		{
			_AppDbContext = context;
		}
		private AppDbContext Context
		{
            #region Code Contract
            get
            {                
                return _AppDbContext;
            }
            #endregion Code Contract

        }
        #region IPermission Members

        public System.Collections.Generic.List<Permission> ListPermissions()
        {
            #region Code Contract
            #endregion Code Contract

            // Materializes the whole table into a new list on each call.
            return System.Linq.Enumerable.ToList(Context.Permissions);
        }

        public Permission SelectPermission(CTG_PermissionId permissionId)
        {
            #region Code Contract
            ArgumentValidation.CheckNonNegative((long)permissionId, "permissionId");
            #endregion Code Contract

            // Queryable.First throws InvalidOperationException when no permission has this id;
            // unlike the role lookups, that exception is not converted to RecordNotFoundException.
            return System.Linq.Queryable.First(Context.Permissions, a => a.Id == (long)permissionId);
        }
        
        #endregion
    }
}
