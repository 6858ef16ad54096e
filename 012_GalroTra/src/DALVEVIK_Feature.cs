/*
 * Looks up a feature record in the database context by its code and UI name, for the permission
 * checks that gate individual UI operations.
 */
using CTG_Entities;
using CTG_Entities.Utilities;
using ZennoLin.Internal.DbContxt;

namespace GalroTra
{
    internal class DALVEVIK_Feature : IFeature
    {
        private readonly AppDbContext _AppDbContext;
        public DALVEVIK_Feature(AppDbContext context)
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
        public Feature GetFeature(string featuerCode, string uIName)
        {
            #region Code Contract
            ArgumentValidation.CheckForEmptyString(featuerCode, "featuerCode");
            ArgumentValidation.CheckForEmptyString(uIName, "uIName");
            #endregion Code Contract

            // Both values must match; the result is null when no row matches, which the authority
            // check reads as no restriction.
            return System.Linq.Queryable.FirstOrDefault(Context.Features, r=> r.Code == featuerCode && r.UIName == uIName);
        }
    }
}
