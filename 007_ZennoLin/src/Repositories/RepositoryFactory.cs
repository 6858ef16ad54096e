using System;

using ZennoLin.Repositories.ExperimentsMgt;
using ZennoLin.Repositories.SystemAuditTrail;
using ZennoLin.Repositories.ExperimentAuditTrail;
using ZennoLin.Repositories.AuditTrailReports;

// Specific for CFR mode
using ZennoLin.Repositories.ExperimentAuditTrail.Internal;

using CTG_Entities;
using CTG_Entities.Utilities;
using ZennoLin.Repositories.UserMgt;

namespace ZennoLin.Repositories
{
    /// <summary>
    /// The purpose of this factory is to provide instances of repositories.
    /// </summary>
    /// <since>6.1.0</since>
    public static class RepositoryFactory
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Reviewed. Suppression is OK here.")]
        static RepositoryFactory()
        {
            AppUtility.GetApplicationModeFromRegistry();
            _IsCfrMode = (AppUtility.ApplicationMode == EnumApplicationMode.CFR);

            ExperimentAuditSessionRepositorySingleton.UseDb = _IsCfrMode;
        }

        private static bool _IsCfrMode;

        internal static bool UseCfrModeForTest
        {
            get { return _IsCfrMode; }
            set
            {
                _IsCfrMode = value;
                ExperimentAuditSessionRepositorySingleton.UseDb = value;
            }
        }

        /// <summary>
        /// Return a repository instance for the experiment audit session.
        /// </summary>
        /// <returns>An instance implementing <see cref="IExperimentAuditSessionRepository"/>.</returns>
        /// <since>6.0.0</since>
        public static IExperimentAuditSessionRepository ExperimentAuditSessionRepository
        {
            get
            {
                return ExperimentAuditSessionRepositorySingleton.Instance;
            }
        }

        /// <summary>
        /// Create a repository instance for the abnormally closed experiment audit session.
        /// </summary>
        /// <returns>An instance implementing <see cref="IAbnormalClosedExperimentAuditSessionRepository"/>.</returns>
        /// <since>6.1.0</since>
        public static IAbnormalClosedExperimentAuditSessionRepository CreateAbnormalClosedExperimentAuditSessionRepository()
        {
            return CreateCfrOrDefaultModeInstance<IAbnormalClosedExperimentAuditSessionRepository,
                ExperimentAuditTrail.Internal.AbnormalClosedExperimentAuditSessionRepository,
                ExperimentAuditTrail.Internal.NullAbnormalClosedExperimentAuditSessionRepository>();
        }

        /// <summary>
        /// Create a repository instance for the system audit trail.
        /// </summary>
        /// <returns>An instance implementing <see cref="ISystemAuditHistoryRepository" />.</returns>
        /// <since>6.1.0</since>
        public static ISystemAuditHistoryRepository CreateSystemAuditHistoryRepository()
        {
            return CreateCfrOrDefaultModeInstance<ISystemAuditHistoryRepository,
                SystemAuditTrail.Internal.SystemAuditHistoryRepository,
                SystemAuditTrail.Internal.NullSystemAuditHistoryRepository>();
        }


        /// <summary>
        /// Create a repository instance for the audit trail report.
        /// </summary>
        /// <returns>An instance implementing <see cref="IAuditTrailReportRepository" />.</returns>
        /// <since>6.1.0</since>
        public static IAuditTrailReportRepository CreateAuditTrailReportRepository()
        {
            return CreateCfrOrUsrMgtOrDefaultModeInstance<IAuditTrailReportRepository,
                AuditTrailReports.Internal.AuditTrailReportRepository,
                AuditTrailReports.Internal.AuditTrailReportRepository,
                AuditTrailReports.Internal.NullAuditTrailReportRepository>();
        }

        /// <summary>
        /// Create a repository instance for concrete path of an experiment.
        /// </summary>
        /// <returns>An instance implementing <see cref="IExperimentConcretePathRepository"/>.</returns>
        /// <since>8.8.0.0</since>
        public static IExperimentConcretePathRepository CreateExperimentConcretePathRepository()
        {
            return CreateCfrOrDefaultModeInstance<IExperimentConcretePathRepository,
                ExperimentsMgt.Internal.ExperimentConcretePathRepository,
                ExperimentsMgt.Internal.NullExperimentConcretePathRepository>();
        }

        /// <summary>
        /// Create repository specified by the database file location other than the default one.
        /// </summary>
        /// <param name="dbLocation">Location of the database file.</param>
        /// <returns>An <see cref="IExperimentConcretePathRepository" /> object specified by the database file location.</returns>
        /// <since>8.8.0.0</since>
        public static IExperimentConcretePathRepository CreateExperimentConcretePathRepository(string dbLocation)
        {
            return new ExperimentsMgt.Internal.ExperimentConcretePathRepository(dbLocation);
        }

        /// <summary>
        /// Create a repository instance for experiment signature record.
        /// </summary>
        /// <returns>An instance implementing <see cref="IExperimentSignatureRecordRepository" />.</returns>
        /// <since>8.8.0.0</since>
        public static IExperimentSignatureRecordRepository CreateExperimentSignatureRecordReporsitory()
        {
            return CreateCfrOrDefaultModeInstance<IExperimentSignatureRecordRepository,
                ExperimentsMgt.Internal.ExperimentSignatureRecordRepository, 
                ExperimentsMgt.Internal.NullExperimentOperationRecordRepository>();
        }

        /// <summary>
        /// Create a repository instance for experiment virtual directory.
        /// </summary>
        /// <returns>An instance implementing <see cref="IExperimentVirtualDirectoryRepository" />.</returns>
        /// <since>9.4.0</since>
        public static IExperimentVirtualDirectoryRepository CreateExperimentVirtualDirectoryRepository()
        {
            return CreateCfrOrDefaultModeInstance<IExperimentVirtualDirectoryRepository,
                ExperimentsMgt.Internal.ExperimentVirtualDirectoryRepository,
                ExperimentsMgt.Internal.NullExperimentVirtualDirectoryRepository>();
        }

        /// <summary>
        /// Create a repository instance for the experiment history.
        /// </summary>
        /// <returns>An instance implementing <see cref="IExperimentHistoryRepository" />.</returns>
        /// <since>8.8.0.0</since>
        public static IExperimentHistoryRepository CreateExperimentHistoryRepository()
        {
            return CreateCfrOrDefaultModeInstance<IExperimentHistoryRepository,
                ExperimentsMgt.Internal.ExperimentHistoryRepository,
                ExperimentsMgt.Internal.NullExperimentHistoryRepository>();
        }

        /// <summary>
        /// Create a repository instance for searching experiment.
        /// </summary>
        /// <returns>An instance implementing <see cref="IExperimentSearcher" />.</returns>
        /// <since>9.6.0</since>
        public static IExperimentSearcher CreateExperimentSearcher()
        {
            return CreateCfrOrDefaultModeInstance<IExperimentSearcher,
                ExperimentsMgt.Internal.ExperimentSearcher,
                ExperimentsMgt.Internal.NullExperimentSearcher>();
        }

        /// <summary>
        /// Create a repository instance for users
        /// </summary>
        /// <returns>An instance implementing <see cref="IUserRepository" />.</returns>
        /// <since>17.0.0</since>
        public static IUserRepository CreateUserRepository()
        {
            return CreateCfrOrUsrMgtOrDefaultModeInstance<IUserRepository,
                UserMgt.Internal.UserRepository,
                UserMgt.Internal.UserRepository,
                UserMgt.Internal.NullUserRepository>();
        }

        /// <summary>
        /// Create a repository instance for User Management audit
        /// </summary>
        /// <returns>An instance implementing <see cref="IUserManagementAuditHistoryRepository" />.</returns>
        /// <since>17.0.0</since>
        public static IUserManagementAuditHistoryRepository CreateUserManagementHistoryRepository()
        {
            return CreateCfrOrUsrMgtOrDefaultModeInstance<IUserManagementAuditHistoryRepository,
                UserMgt.Internal.UserManagementAuditHistoryRepository,
                UserMgt.Internal.UserManagementAuditHistoryRepository,
                UserMgt.Internal.NullUserManagementAuditHistoryRepository>();
        }

        private static TInterface CreateCfrOrDefaultModeInstance<TInterface, TCfrModeInterfaceImpl, TDefaultModeInterfaceImpl>()
            where TInterface : class
            where TCfrModeInterfaceImpl : TInterface, new()
            where TDefaultModeInterfaceImpl : TInterface, new()
        {
            if (_IsCfrMode)
            {
                return new TCfrModeInterfaceImpl();
            }
            else
            {
                return new TDefaultModeInterfaceImpl();
            }
        }

        private static TInterface CreateCfrOrUsrMgtOrDefaultModeInstance<TInterface, TCfrModeInterfaceImpl, TUserMgtModeInterfaceImpl, TDefaultModeInterfaceImpl>()
            where TInterface : class
            where TCfrModeInterfaceImpl : TInterface, new()
            where TUserMgtModeInterfaceImpl : TInterface, new()
            where TDefaultModeInterfaceImpl : TInterface, new()
        {
            if (_IsCfrMode)
            {
                return new TCfrModeInterfaceImpl();
            }

            switch (AppUtility.ApplicationMode)
            {
                case EnumApplicationMode.CFR:
                    return new TCfrModeInterfaceImpl();

                case EnumApplicationMode.UserManagement:
                    return new TUserMgtModeInterfaceImpl();

                case EnumApplicationMode.Default:
                    return new TDefaultModeInterfaceImpl();

                default:
                    throw new NotSupportedException(string.Format("The application mode: {0} is not supported yet.", AppUtility.ApplicationMode));
            }
        }
    }
}
