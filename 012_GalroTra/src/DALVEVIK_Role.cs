/*
 * Creates, edits, deletes and lists roles in the database context, checks role names for
 * duplicates without regard to case, and reports whether a role is still assigned to users. Each
 * write calls SaveChanges before it writes its audit entry, so only committed changes are logged.
 * A missing role surfaces as RecordNotFoundException rather than as the query's own
 * InvalidOperationException.
 */
using System.Linq;
using System.Data.Entity;
using CTG_Entities;
using CTG_Entities.Comparer;
using CTG_Entities.Exception;
using CTG_Entities.Utilities;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Repositories;
using ZennoLin.Repositories.UserMgt;

namespace GalroTra
{
    internal class DALVEVIK_Role : IRole
    {
        private readonly AppDbContext _AppDbContext;
        public DALVEVIK_Role( AppDbContext context )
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

        #region IRole Members

        /// <summary>
        /// Excludes the role with roleId so that an edited role keeping its own name does not count
        /// as a duplicate, while "Admin" still collides with a different role named "ADMIN".
        /// </summary>
        public bool RoleNameExist(string roleName, long roleId)
        {
            #region Code Contract
            ArgumentValidation.CheckForEmptyString(roleName, "roleName");
            ArgumentValidation.CheckNonNegative(roleId, "roleId");
            #endregion Code Contract

            return System.Linq.Queryable.FirstOrDefault<Role>(
                Context.Roles, r => r.Name.ToUpper() == roleName.ToUpper() && r.Id != roleId) != null;
        }

        /// <summary>
        /// Used when there is no existing role to exclude, such as before a role is created.
        /// </summary>
        public bool RoleNameExist(string roleName)
        {
            #region Code Contract
            ArgumentValidation.CheckForEmptyString(roleName, "roleName");
            #endregion Code Contract

            return System.Linq.Queryable.FirstOrDefault<Role>(
                Context.Roles, r => r.Name.ToUpper() == roleName.ToUpper()) != null;
        }

        public bool RoleInUse(long roleId)
        {
            #region Code Contract
            ArgumentValidation.CheckNonNegative(roleId, "roleId");
            #endregion Code Contract

            // The existence check comes first so that an unknown id raises RecordNotFoundException
            // instead of reporting false, which would read as "not in use".
            if (!System.Linq.Queryable.Any(Context.Roles, r => r.Id == roleId))
            {
                throw new RecordNotFoundException();
            }

            // The repository is disposed as soon as the assignment check returns.
            using (IUserRepository userRepository = RepositoryFactory.CreateUserRepository())
            {
                return userRepository.IsRoleAssigned(roleId);
            }
        }

        public void RemoveRole(long roleId)
        {
            #region Code Contract
            ArgumentValidation.CheckNonNegative(roleId, "roleId");
            #endregion Code Contract

            Role role = null;

            try
            {
                role = System.Linq.Queryable.First(Context.Roles, r => r.Id == roleId);
            }
            catch (System.InvalidOperationException)
            {
                throw new RecordNotFoundException();
            }

            Context.Roles.Remove(role);

            Context.SaveChanges();

            UserManagementAuditLogger.AddDeleteRoleAuditLog(role);
        }

        public void NewRole(Role newRole)
        {
            #region Code Contract
            ArgumentValidation.CheckForNullReference(newRole, "newRole");
            #endregion Code Contract

            // New roles are never built-in, whatever the caller set.
            newRole.Builtin = false;
            Context.Roles.Add(newRole);
            Context.SaveChanges();

            UserManagementAuditLogger.AddCreateRoleAuditLog(newRole);
        }

        public Role ModifyRole(Role roleModify)
        {
            #region Code Contract
            ArgumentValidation.CheckForNullReference(roleModify, "roleModify");
            #endregion Code Contract

            Role existRole = null;
            try
            {
                existRole = System.Linq.Queryable.First(Context.Roles, a => a.Id == roleModify.Id);
            }
            catch (System.InvalidOperationException)
            {
                throw new RecordNotFoundException();
            }

            string oldRoleName = existRole.Name;
            string oldDescription = existRole.Description;

            existRole.Name = roleModify.Name;
            existRole.Description = roleModify.Description;
            existRole.Enabled = roleModify.Enabled;

            PermissionComparer comparer = new PermissionComparer();

            // Permissions are compared with PermissionComparer rather than by reference. With
            // existing {1,2,3} and requested {2,3,4}, permission 1 is removed and 4 is added,
            // while 2 and 3 stay untouched.
            var deletePermissions = System.Linq.Enumerable.Except(existRole.Permissions, roleModify.Permissions, comparer).ToList();
            System.Linq.Enumerable.ToList(deletePermissions).ForEach(p => existRole.Permissions.Remove(p));

            // Runs after the removals, against the already trimmed collection, and is materialized
            // before Add so that the collection is not changed while Except enumerates it.
            var addPermissions = System.Linq.Enumerable.Except(roleModify.Permissions, existRole.Permissions, comparer).ToList();
            System.Linq.Enumerable.ToList(addPermissions).ForEach(p => existRole.Permissions.Add(p));

            // Signature levels only apply alongside the DataAndSignatureE permission, so losing
            // that permission clears them.
            if (System.Linq.Enumerable.FirstOrDefault<Permission>(existRole.Permissions, t => t.Id == (long)CTG_Entities.Constants.CTG_PermissionId.DataAndSignatureE) == null)
            {
                existRole.SignatureLevels.Clear();
            }

            Context.SaveChanges();

            // The name and description logs receive the values captured before they were
            // overwritten, and the permission log receives the exact lists that were removed and
            // added.
            UserManagementAuditLogger.AddModifyRoleNameAuditLog(oldRoleName, roleModify.Name);
            UserManagementAuditLogger.AddModifyRoleDescriptionAuditLog(existRole, oldDescription, roleModify.Description);
            UserManagementAuditLogger.AddModifyRolePermissionAuditLog(existRole, deletePermissions, addPermissions);

            return existRole;
        }

        public System.Collections.Generic.List<Role> ListRoles()
        {
            #region Code Contract
            #endregion Code Contract

            return System.Linq.Enumerable.ToList(Context.Roles);
        }
        #endregion
    }
}
