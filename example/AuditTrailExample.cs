/*
 * Runs one audit trail round trip: sets the application mode and a current user, fills two
 * factory-made entries through their typed key and value objects, submits them, then searches a
 * two-hour UTC window and prints each record with its interpreted description.
 */
using System;
using System.IO;
using CTG_Entities;
using CTG_Entities.Utilities;
using TelviVel;
using TelviVel.RecordInfo;
using TelviVel.RecordInfo.UserMgt;
using ZennoLin;
using ZennoLin.Repositories;
using ZennoLin.Repositories.AuditTrailReports;
using ZennoLin.Utils;

namespace Example
{
    // 005 with 007: records a system and a user-management entry through TelviVel_Factory into a
    // database that the 007 example made in a temporary folder, then reads them back with the audit trail report.
    internal static class AuditTrailExample
    {
        public static void Run()
        {
            // Both assignments are static and stay in effect for anything that runs later in the
            // same process.
            AppUtility.ApplicationMode = EnumApplicationMode.CFR;
            UserSession.CurrentLoginUser = new User { UserId = 0 };

            // The casts below assume the key and value object types that the factory gives for
            // each operation id; a different type throws InvalidCastException.
            var gain = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.System_ModifyChannelGain);
            ((RecordKeySingleString)gain.RecordKey).Key = "FL1";
            ((RecordValueSingleValue<int>)gain.OldValue).Value = 100;
            ((RecordValueSingleValue<int>)gain.NewValue).Value = 250;
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(gain);

            var fullName = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_ModifyUserFullName);
            ((UserIdentificationRecordkey)fullName.RecordKey).Username = "operator1";
            ((RecordValueSingleValue<string>)fullName.OldValue).Value = "Old Name";
            ((RecordValueSingleValue<string>)fullName.NewValue).Value = "New Name";
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(fullName);
            TelviVel_Factory.AuditTrailManage.OnViewExperimentOperateLogImmediately();

            using (var reports = RepositoryFactory.CreateAuditTrailReportRepository())
            {
                // The window runs from an hour before to an hour after now in UTC, so the records
                // just written fall inside it; at 10:00 UTC it spans 09:00 to 11:00.
                DateTime from = DateTime.UtcNow.AddHours(-1), to = DateTime.UtcNow.AddHours(1);
                // Result blocks until the search finishes; the system search is narrowed to the
                // channel gain operation, while the user management search takes every record in
                // the window.
                foreach (var record in reports.SearchSystemTrailReportAsync(new SystemAuditReportSearchCriteria(from, to) { OperationId = (int)EnumOperateID.System_ModifyChannelGain }).Result.Records)
                    Print("system", record);
                foreach (var record in reports.SearchUserManagementTrailReportAsync(new UserManagementAuditReportSearchCriteria(from, to)).Result.Records)
                    Print("user management", record);
            }
        }

        private static void Print(string kind, AuditRecord record)
        {
            // OperationId is cast back to EnumOperateID so a defined value prints by its name
            // rather than as a number.
            Console.WriteLine("{0}: {1} by {2}, key {3}, old {4}, new {5}", kind, (EnumOperateID)record.OperationId,
                record.UserName, record.CommonData, record.OldValue, record.NewValue);
            Console.WriteLine("  " + TelviVel_Factory.InterpretAuditRecord(record).RecordDescription);
        }
    }
}
