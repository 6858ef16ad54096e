/*
 * Audit-trail entries go through the shared AuditTrailManage and are checked in the report store.
 * Each test fills a log from the factory and adds it, then forces pending entries out with
 * OnViewExperimentOperateLogImmediately or OnSaveExperiment. It then searches an hour either side
 * of now and checks the stored fields and the interpreted description. Experiment entries follow
 * the manager's lifecycle: OnNewExperiment or OnOpenExperiment before entries, OnSaveExperiment to
 * keep them, and OnCloseExperiment to end. One test leaves an experiment open in a separate
 * AppDomain so the recovery command finds it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using CTG_Entities;
using CTG_Entities.Utilities;
using TelviVel;
using TelviVel.RecordInfo;
using TelviVel.RecordInfo.UserMgt;
using Xunit;
using ZennoLin.Repositories;
using ZennoLin.Repositories.AuditTrailReports;

namespace Tests
{
    /// <summary>
    /// Audit-trail entries made by TelviVel_Factory, stored by its manager through 007 and read back
    /// through the audit trail report repository.
    /// </summary>
    [Collection("Database")]
    public class TelviVelTests
    {
        private static IAuditTrailLog Log<T>(EnumOperateID id, T oldValue, T newValue)
        {
            // Entries take their user from the current login; the system entry test reads user id
            // 0 back as "Admin".
            UserSession.CurrentLoginUser = new User { UserId = 0 };
            // The casts below assume the operation's values are RecordValueSingleValue<T>; a T
            // that does not match the operation throws InvalidCastException.
            var log = TelviVel_Factory.CreateAuditTrailLog(id);
            ((RecordValueSingleValue<T>)log.OldValue).Value = oldValue;
            ((RecordValueSingleValue<T>)log.NewValue).Value = newValue;
            return log;
        }

        private static AuditRecord Stored(System.Collections.Generic.List<AuditRecord> records, EnumOperateID id)
        {
            // Single fails on zero or several matches, so a search must return exactly one entry
            // of that operation.
            return records.Single(r => r.OperationId == (int)id);
        }

        [Fact]
        public void SystemEntryIsStoredAndReadBack()
        {
            var log = Log(EnumOperateID.System_ModifyChannelGain, 100, 250);
            ((RecordKeySingleString)log.RecordKey).Key = "FL1";
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(log);
            // Writes pending entries out before the search reads them.
            TelviVel_Factory.AuditTrailManage.OnViewExperimentOperateLogImmediately();

            using (var reports = RepositoryFactory.CreateAuditTrailReportRepository())
            {
                // .Result blocks until the async search completes.
                var records = reports.SearchSystemTrailReportAsync(new SystemAuditReportSearchCriteria(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1))).Result.Records;
                var record = Stored(records, EnumOperateID.System_ModifyChannelGain);
                Assert.Equal("Admin", record.UserName);
                // The record key is stored in quotes inside CommonData.
                Assert.Contains("\"FL1\"", record.CommonData);
                Assert.Contains("100", record.OldValue);
                Assert.Contains("250", record.NewValue);
                // The description is rebuilt from the stored key and values.
                Assert.Equal("Change FL1 gain from 100 to 250", TelviVel_Factory.InterpretAuditRecord(record).RecordDescription);
            }
        }

        [Fact]
        public void UserManagementEntryIsStoredAndReadBack()
        {
            var log = Log(EnumOperateID.UserManagement_ModifyUserFullName, "Old Name", "New Name");
            ((UserIdentificationRecordkey)log.RecordKey).Username = "operator1";
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(log);
            TelviVel_Factory.AuditTrailManage.OnViewExperimentOperateLogImmediately();

            using (var reports = RepositoryFactory.CreateAuditTrailReportRepository())
            {
                var records = reports.SearchUserManagementTrailReportAsync(new UserManagementAuditReportSearchCriteria(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1))).Result.Records;
                var record = Stored(records, EnumOperateID.UserManagement_ModifyUserFullName);
                Assert.Contains("operator1", record.CommonData);
                Assert.Contains("Old Name", record.OldValue);
                Assert.Contains("New Name", record.NewValue);
                Assert.Equal("Modify user full name: operator1 from Old Name to New Name", TelviVel_Factory.InterpretAuditRecord(record).RecordDescription);
            }
        }

        [Fact]
        public void ExperimentEntryIsStoredAndReadBack()
        {
            var guid = Guid.NewGuid();
            long pathId;
            var file = NewExperimentFile(guid, out pathId);
            // The saved experiment holds one entry: the Tube1 to Tube2 rename.
            var manage = SaveNewExperimentWithATubeRename(guid, "Exp1", file, pathId);
            // Closed without keeping unsaved entries: a change after the save is dropped.
            manage.AddAuditTrailLog(Log(EnumOperateID.Experiment_Tube_ModifyName, "Tube2", "Tube3"));
            manage.OnCloseExperiment(false);
            File.Delete(file);

            using (var reports = RepositoryFactory.CreateAuditTrailReportRepository())
            {
                // Single here also shows that the dropped Tube2 to Tube3 rename is absent, since
                // it shares the operation id.
                var record = Stored(reports.SearchExperimentTrailReport(new ExperimentAuditReportSearchCriteria(guid)).Records, EnumOperateID.Experiment_Tube_ModifyName);
                Assert.Contains("Tube1", record.OldValue);
                Assert.Contains("Tube2", record.NewValue);
            }
        }

        [Fact]
        public void NewOrOpenedExperimentClosesTheOneStillOpen()
        {
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            long firstPathId, secondPathId;
            var firstFile = NewExperimentFile(first, out firstPathId);
            var secondFile = NewExperimentFile(second, out secondPathId);
            var manage = SaveNewExperimentWithATubeRename(first, "Exp1", firstFile, firstPathId);

            // Runs off the test thread with a 30-second limit, so a hang fails the test instead of
            // stalling it; the new experiment takes over from the one still open.
            var newWhileOpen = System.Threading.Tasks.Task.Run(() => manage.OnNewExperiment(second, "Exp2", secondFile, null, secondPathId, null));
            Assert.True(newWhileOpen.Wait(TimeSpan.FromSeconds(30)));
            Assert.True(manage.IsExperimentOpened(second));
            // Reopening the first experiment while the second is open switches back to the first.
            var openWhileOpen = System.Threading.Tasks.Task.Run(() => manage.OnOpenExperiment(first, "Exp1", firstFile));
            Assert.True(openWhileOpen.Wait(TimeSpan.FromSeconds(30)));
            Assert.True(manage.IsExperimentOpened(first));
            manage.OnCloseExperiment(false);
            File.Delete(firstFile);
            File.Delete(secondFile);
        }

        [Fact]
        public void SignalTypeEntryWithAreaAndHeightClearedIsDescribed()
        {
            var log = Log(EnumOperateID.Experiment_Tube_SetSignalType, (int)TelviVel.RecordInfo.Experiment.AcquireSignalType.Area,
                          (int)TelviVel.RecordInfo.Experiment.SetTubeSignalTypeUtils.ToSignalType(false, false));
            ((RecordKeySingleString)log.RecordKey).Key = "Tube1";
            // With neither area nor height set, the new value has no text, so the description ends
            // after "to ".
            Assert.Equal("Set signal type: Tube1 from Area to ", log.GetDescriptionString());
        }

        [Fact]
        public void QcTaskItemIsKeptWhenAnEmptyListIsSet()
        {
            var key = new RecordKeyQC { TaskItem = "Sample1" };
            // Setting an empty list leaves the existing TaskItem unchanged.
            key.SetTaskItem(new System.Collections.Generic.List<string>());
            Assert.Equal("Sample1", key.TaskItem);
        }

        /// <summary>An experiment file in a fresh registered folder.</summary>
        private static string NewExperimentFile(Guid guid, out long pathId)
        {
            // NewExperimentFolder hands back a new folder and, through pathId, the id that
            // OnNewExperiment needs.
            var file = Path.Combine(DatabaseFixture.NewExperimentFolder(out pathId), guid + ".xit");
            File.WriteAllText(file, "experiment");
            return file;
        }

        /// <summary>Opens a new experiment, renames Tube1 to Tube2 in it and saves it.</summary>
        private static IAuditTrailManage SaveNewExperimentWithATubeRename(Guid guid, string name, string file, long pathId)
        {
            var manage = TelviVel_Factory.AuditTrailManage;
            manage.OnNewExperiment(guid, name, file, null, pathId, null);
            var log = Log(EnumOperateID.Experiment_Tube_ModifyName, "Tube1", "Tube2");
            ((RecordKeySingleString)log.RecordKey).Key = "Tube1";
            manage.AddAuditTrailLog(log);
            manage.OnSaveExperiment();
            return manage;
        }

        /// <summary>
        /// Runs inside the domain made by InNewDomain, which has its own static state, so it sets
        /// CFR mode itself. It takes the guid, file and path id from the domain's "data" slot. It
        /// never closes the experiment, so the experiment is still open when the domain ends.
        /// </summary>
        private static void LeaveAnExperimentOpen()
        {
            AppUtility.ApplicationMode = EnumApplicationMode.CFR;
            var data = (object[])AppDomain.CurrentDomain.GetData("data");
            var manage = SaveNewExperimentWithATubeRename((Guid)data[0], "Exp2", (string)data[1], (long)data[2]);
            // Waits for the writer, shows the saved entries and goes on with the experiment open.
            manage.OnViewExperimentOperateLogImmediately();
        }

        [Fact]
        public void ExperimentLeftOpenByAnEndedRunIsRecoveredInCfrModeOnly()
        {
            var guid = Guid.NewGuid();
            long pathId;
            var file = NewExperimentFile(guid, out pathId);
            DatabaseFixture.InNewDomain(LeaveAnExperimentOpen, guid, file, pathId);
            var events = new System.Collections.Generic.List<string>();
            // The start and stop events record whether a recovery actually ran.
            var command = TelviVel.CommandFactory.CreateRecoverExperimentAuditRecord();
            command.StartRecoverEvent = () => events.Add("start");
            command.StopRecoverEvent = () => events.Add("stop");

            AppUtility.ApplicationMode = EnumApplicationMode.Default;
            // In Default mode Do recovers nothing and fires no event, and the open experiment
            // stays flagged; the finally restores CFR for the later call and for other tests.
            try { command.Do(); }
            finally { AppUtility.ApplicationMode = EnumApplicationMode.CFR; }
            Assert.Empty(events);
            Assert.True(TelviVel_Factory.AuditTrailManage.IsThereAnyAbnormalExperiment);

            // In CFR mode Do fires start then stop, clears the flag, and stores both the saved
            // rename and a recovery entry.
            command.Do();
            File.Delete(file);
            Assert.Equal(new[] { "start", "stop" }, events);
            Assert.False(TelviVel_Factory.AuditTrailManage.IsThereAnyAbnormalExperiment);
            using (var reports = RepositoryFactory.CreateAuditTrailReportRepository())
            {
                var records = reports.SearchExperimentTrailReport(new ExperimentAuditReportSearchCriteria(guid)).Records;
                Assert.Contains("Tube2", Stored(records, EnumOperateID.Experiment_Tube_ModifyName).NewValue);
                // Called only for its Single check: exactly one recovery entry must exist.
                Stored(records, EnumOperateID.Experiment_RecoverLogsFromAbnormalExit);
            }
        }
    }
}
