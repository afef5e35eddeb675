/*
 * Keeps each project's log as a hash chain. AddLog re-checks the existing chain with VerifyLogs,
 * seeds an empty log with a salted NewProject entry, then appends the new entry linked to the last
 * one. ComputeHash serializes a whole entry to JSON and hashes that text, so editing any
 * serialized field of an earlier entry makes verification fail.
 */
using ZALMERA.Model.Extensions;
using ZALMERA.Model.LogModels;
using ZALMERA.Traceability.Models;
using ZALMERA.Traceability.Models.LogTypes;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace ZALMERA.Traceability.Services
{
    public class TraceLogService : ITraceLogService
    {
        /// <summary>
        /// Set only by CreateInitialProjectLog, to the seed entry it built.
        /// </summary>
        public LogEntry LogEntry { get; set; }
        public void AddLog(IBaseLog log, ILoggableProject project, LogUser logUser)
        {
            bool isLogEmpty;
            LogEntry lastLog;
            LogEntry newLog;

            // A null list is handled as empty and replaced.
            switch (project.Logging.ProjectLogs != null)
            {
                case true:
                    isLogEmpty = project.Logging.ProjectLogs.Count == 0;
                    break;
                case false:
                    isLogEmpty = true;
                    break;
            }

            switch (isLogEmpty)
            {
                case false:
                    // Verification runs only while the stored state is valid. A false state,
                    // including the one set when an empty log is seeded, therefore stays false on
                    // later calls.
                    switch (project.Logging.ValidationState.IsValid)
                    {
                        case false:
                            break;
                        case true:
                            project.Logging.SetLogsValidationState(VerifyLogs(project.Logging.ProjectLogs));
                            break;
                    }
                    break;
                case true:
                    project.Logging.SetLogsValidationState(false);
                    project.Logging.ProjectLogs = [];
                    CreateInitialProjectLog(new(Models.Constants.ActionDetailTypes.LogAction.NewProject), project, logUser);
                    break;
            }

            // The list now holds at least the seed entry, as long as project.AddLog appends to
            // ProjectLogs.
            lastLog = project.Logging.ProjectLogs.LastOrDefault();
            newLog = new(log.InitializeLogItem(logUser), ComputeHash(lastLog), lastLog.signature);
            project.AddLog(newLog);
        }
        public void CreateInitialProjectLog(ProjectLog log, ILoggableProject project, LogUser logUser)
        {
            // The same random 8 hex-character string fills both hash slots of the first entry.
            // VerifyLogs expects this: with a single entry, it requires signature to equal
            // previousHash.
            var salt = GenerateRandomSalt();
            LogEntry = new(log.InitializeLogItem(logUser), salt, salt);

            project.AddLog(LogEntry);
        }
        private string GenerateRandomSalt()
        {
            return RandomNumberGenerator.GetHexString(8);
        }
        private static string ComputeHash(LogEntry lastLog)
        {
            return JsonConvert.SerializeObject(lastLog).GetDeterministicHashCode();
        }
        public bool VerifyLogs(List<LogEntry> projectLogs)
            // Die eigentliche Projekthistorie (immutable)
            // Jeder Log beziehungsweise Änderung in sich selbst speichert
            // den Hash des letzten Eintrags

        {
            // Needs a non-empty list, and AddLog calls it only then. Example with entries L0, L1,
            // L2: L2.signature must equal the hash of L1, L2.previousHash must equal the hash of
            // L0, and at index 0, L1.previousHash must equal L0.previousHash.
            var finalLogSignature = projectLogs[^1].signature;

            bool isListValid = true;

            var logIndex = projectLogs.Count - 1;

            while (logIndex >= 0)
            {
                bool logIndexIsPositive = logIndex > 0;

                switch (logIndexIsPositive)
                {
                    case true:

                        var computedHash = ComputeHash(projectLogs[logIndex - 1]);

                        isListValid = finalLogSignature.Equals(computedHash);

                        finalLogSignature = projectLogs[logIndex].previousHash;

                        logIndex--;
                        break;
                    case false:

                        var previousHash = projectLogs[logIndex].previousHash;

                        isListValid = finalLogSignature.Equals(previousHash);

                        logIndex--;
                        break;
                }

                switch (isListValid)
                {
                    case true:
                        break;
                    case false:
                        return isListValid;
                }
            }

            return isListValid;
        }
    }
}
