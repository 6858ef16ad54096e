using System;
using System.Collections.Generic;
using System.Linq;

using log4net;
using System.Diagnostics.CodeAnalysis;

using ZennoLin.Internal.Utils;
using ZennoLin.Repositories.Internal;
using ZennoLin.Repositories.UserMgt.Internal.DbAccessor;

using CTG_Entities;
using System.Data.SQLite;

namespace ZennoLin.Repositories.UserMgt.Internal
{
    /// <summary>
    /// The purpose of this class is to provide the accessing methods for
    /// user entity.
    /// </summary>
    /// <since>17.0.0.0</since>
    internal class UserRepository : RepositoryBase, IUserRepository
    {
        /// <summary>
        /// Use for logging.
        /// </summary>
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(UserRepository));

        private readonly UserDbAccessor _DbAccessor;

        /// <summary>
        /// Initializes a new instance of UserRepository class.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNullReference", Justification = "Reviewed. Suppression is OK here.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:CheckParametersForNullReference", Justification = "Reviewed. Suppression is OK here.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Reviewed. Suppression is OK here.")]
        public UserRepository() : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance of UserRepository class.
        /// </summary>
        /// <param name="useTestDb">when true, the database at TEST location is used; Otherwise, the database at release location is used.</param>
        /// <since>5.1.0.0</since>
        public UserRepository(bool useTestDb) : base(useTestDb)
        {
            _DbAccessor = new UserDbAccessor(this.DbContext);
        }

        /// <summary>
        /// Verifies the user account using the given user name and password.
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="passWord">Password</param>
        /// <returns>
        /// A <see cref="ValidateUserAccountResult" /> value indicating the validation result.
        /// </returns>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>
        /// 3.1.0.0
        /// </since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public ValidateUserAccountResult ValidateUserAccount(string userName, string passWord)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.ValidateUserAccount(userName, passWord);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Gets the user display name of the given user name.
        /// The value may be empty.
        /// </summary>
        /// <param name="userName">User name</param>
        /// <returns>A valid user display name</returns>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>
        /// 3.1.0.0
        /// </since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public string GetUserDisplayNameOf(string userName)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetUserDisplayNameOf(userName);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Get the user name of the current login user.
        /// </summary>
        /// <returns>
        /// The user name of the current login user.
        /// It may be empty.
        /// </returns>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>22.2.0.0</since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public string GetCurrentLoginUserName()
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetCurrentLoginUserName();
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Gets a list of all users except those with their status denoted
        /// by <c>EnumUserAccountStatus.Builtin</c>.
        /// </summary>
        /// <returns>
        /// A list of users.
        /// It may be empty.
        /// When no user records are found, an empty list is returned.
        /// </returns>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>6.1.0.0</since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public List<User> GetAllUsers()
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetAllUsers();
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Gets a <see cref="User" /> instance representing the user record with
        /// the given userId.
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <returns>The specified user instance; Or null if the specified user ID does not exist in the database.</returns>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>6.1.0.0</since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public User GetUserById(long userId)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetUserById(userId);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Determines if a login has occurred for the given user with the given user ID.
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <returns>true if the user with the given ID has logged into the system at least once</returns>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>6.1.0.0</since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public bool HasUserSignedIn(long userId)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.HasUserSignedIn(userId);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Determines if there are one or more users who are assigned with
        /// the specified role denoted by role ID.
        /// </summary>
        /// <param name="roleId">Role ID</param>
        /// <returns>true the specified role has been assigned</returns>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>6.1.0.0</since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public bool IsRoleAssigned(long roleId)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.HasRoleBeenAssigned(roleId);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Determines whether the current login user has signed in the database.
        /// </summary>
        /// <returns>
        /// When application is not in CFR mode, true is always returned;
        /// In CFR mode,
        /// - if there is no current login user, then true is always returned;
        /// - if there is a current login user, then true is returned if the login user has actually signed in; Otherwise, returns false.
        /// </returns>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>6.2.0.0</since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public bool HasCurrentUserSigned()
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.HasCurrentUserSigned();
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }


        /// <summary>
        /// Gets the builtin admin user from the database.
        /// </summary>
        /// <returns>The builtin admin user; Or null if the builtin admin user is not found in the database.</returns>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>17.0.0</since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public User GetBuiltinAdminUser()
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetBuiltinAdminUser();
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }


        /// <summary>
        /// Updates the user denoted by the specified user ID with the
        /// specified credential value.
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="credentialString">Credential value</param>
        /// <exception cref="DatabaseAccessException">Thrown if an exception has occurred when accessing the database</exception>
        /// <since>17.0.0</since>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        public void UpdateCredential(long userId, string credentialString)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.UpdateCredential(userId, credentialString);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }
    }
}
