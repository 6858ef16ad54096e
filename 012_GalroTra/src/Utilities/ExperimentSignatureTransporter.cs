/*
 * Backfills experiment signature records from the audit trail, only when the source database
 * version is below a fixed version constant. For each experiment that has no signature record yet,
 * it looks at the newest signature-related audit entry. It skips the experiment if that entry is
 * an unsign or cannot be read as a signature; otherwise it creates a record for the signer and
 * marks the experiment as signed. The signer is found by name through the user component built on
 * the signature repository's own database context.
 */
using System;
using System.Linq;
using TelviVel;
using TelviVel.RecordInfo;
using ZennoLin.Repositories;
using ZennoLin.Repositories.AuditTrailReports;
using ZennoLin.Repositories.ExperimentsMgt.Internal;
using ZennoLin.Repositories.ExperimentsMgt;

namespace GalroTra.Utilities
{
    public class ExperimentSignatureTransporter
    {
        private const int DB_VERSION_CYTEXPERT_2_3 = 4;

        private readonly int _sourceDbVersion;

        public ExperimentSignatureTransporter(int dbVersion)
        {
            _sourceDbVersion = dbVersion;
        }


        public void SyncPreviousVersionSignatureRecord()
        {
            if (_sourceDbVersion >= DB_VERSION_CYTEXPERT_2_3)
                return;

            var signRecordRep = new ExperimentSignatureRecordRepository();
            // Signature records are read once before the loop, so each experiment is checked
            // against that snapshot and records added during the run are not read again.
            var signatureRecords = signRecordRep.GetAllRecords();



            var experiments = new ExperimentHistoryRepository().GetAllExperiments();


            foreach (ExperimentDigest expDigest in experiments)
            {
                Guid expId = expDigest.ExperimentId;
                var signatureRecordCount = signatureRecords.Where(o => o.ExperimentId == expId).Count();
                if (signatureRecordCount > 0)
                    continue;

                var searchCriteria = new ExperimentAuditReportSearchCriteria(expId);
                // Descending timestamp order puts the latest signature event at index 0, and that
                // entry alone decides whether the experiment gets a record.
                searchCriteria.UtcTimestampOrderByAsc = false;
                searchCriteria.OnlyQuerySignatureRecords = true;


                ExperiementAuditReportSearchResult searchResult = RepositoryFactory.CreateAuditTrailReportRepository().SearchExperimentTrailReport(searchCriteria);

                if (searchResult.Records.Count <= 0)
                    continue;

                if (searchResult.Records[0].OperationId == (long)EnumOperateID.Experiment_ElectronicSignature_Unsign)
                    continue;

                RecordKeyElectronicSignature signSignatureRecordKey = TelviVel_Factory.InterpretAuditRecordToSignSignature(searchResult.Records[0])
                                                                   as RecordKeyElectronicSignature;

                if (signSignatureRecordKey == null)
                    continue;

                UpdateSignatureRecord(expId, signSignatureRecordKey, signRecordRep);
            }
        }

        private void UpdateSignatureRecord(Guid expId, RecordKeyElectronicSignature signSignatureRecordKey, ExperimentSignatureRecordRepository signRecordRep)
        {
            string signatureUserName = signSignatureRecordKey.SignatureUserName;

            CTG_Entities.User signatureUser = GalroTra_Factory.NewUserComponent(signRecordRep.GetDbContext()).SelectUser(signatureUserName);
            
            string signatureComment = signSignatureRecordKey.SignatureComment;
            string signatureMeaning = signSignatureRecordKey.SignatureName;
            // Parsing and saving share one try block, so a timestamp not exactly in the yyyy-MM-dd
            // HH:mm:ss invariant form, or a failing save, is written to the console and the loop
            // moves on to the next experiment.
            DateTime signatureTimestamp = default(DateTime);
            try
            {
                signatureTimestamp = DateTime.ParseExact(signSignatureRecordKey.SignatureDateTime, "yyyy-MM-dd HH:mm:ss",
                                                                 System.Globalization.CultureInfo.InvariantCulture);

                signRecordRep.AddNewRecord(expId, signatureUser, signatureMeaning, signatureComment, signatureTimestamp);
                signRecordRep.UpdateSignatureState(expId, true, 0);
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
        }
    }
}
