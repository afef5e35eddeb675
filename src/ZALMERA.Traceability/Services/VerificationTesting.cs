/*
 * Builds and checks hash-chained test logs. CreateLargeTestLog starts the chain with a random Id
 * and links each further entry to its predecessor through ComputeLogHash and the predecessor's
 * signature. VerifyLogs walks the list backwards, recomputing those hashes and comparing them with
 * the stored values.
 */
using ZALMERA.Model.Extensions;
using ZALMERA.Model.LogModels;
using ZALMERA.Traceability.Models.Constants;
using ZALMERA.Traceability.Models.LogTypes;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace ZALMERA.Traceability.Services;

public static class VerificationTesting
{
    public static List<LogEntry> CreateLargeTestLog(bool valid, int nrOfLogs)
    {
        var logUser = CreateNewLogUser();
        var projectLogs = new List<LogEntry>();

        // Eight random hex characters, passed as both chain values of the first entry because it
        // has no predecessor.
        var ProjectIDNumber = RandomNumberGenerator.GetHexString(8);

        var firstLog = new ProjectLog(ActionDetailTypes.LogAction.NewProject);
        projectLogs.Add(new LogEntry(firstLog.InitializeLogItem(logUser), ProjectIDNumber, ProjectIDNumber));

        int counter = 1;
        // Yields max(1, nrOfLogs) entries in total: nrOfLogs 5 gives the first entry plus four
        // comment entries.
        while (counter < nrOfLogs)
        {
            var lastLogIn = projectLogs.LastOrDefault();
            var currentLog = new ProjectLog(ActionDetailTypes.LogAction.ProjectComment);
            projectLogs.Add(new LogEntry(currentLog.InitializeLogItem(logUser), ComputeLogHash(lastLogIn), lastLogIn.signature)); 
            counter++;
        }

        if (!valid)
        {
            projectLogs = MakeInvalidLastLog(projectLogs);
        }

        return projectLogs;
    }

    private static List<LogEntry> MakeInvalidLastLog(List<LogEntry> projectLogs)
    {
        // Needs at least 101 entries, or the indexing throws. The user is changed after all hashes
        // were computed, so a later serialization no longer matches the one that was hashed.
        projectLogs[100].LogItem!.User!.Username = "WRONG//USER";
        return projectLogs;
    }

    private static string ComputeLogHash(LogEntry lastLog)
    {
        // The hash covers the whole entry, including its own chain fields, so each link depends on
        // every entry before it.
        return JsonConvert.SerializeObject(lastLog).GetDeterministicHashCode();
    }

    public static LogUser CreateNewLogUser()
    {
        return new LogUser()
        {
            Username = "UserName",
            UserSid = "UserSid",
            LoginTimeUtc = DateTime.Now,
            MachineName = "MachineName",
            Domain = "Domain",
            AuthenticationType = "AuthenticationType"
        };
    }

    public static bool VerifyLogs(List<LogEntry> projectLogs)
    {
        string signatureCheck = projectLogs[projectLogs.Count - 1].signature!;
        
        bool result = true;
        int i = projectLogs.Count - 1;

        try
        {
            // With three entries: e2.signature is compared with the hash of e1, then
            // e2.previousHash with the hash of e0, then e1.previousHash with e0.previousHash; the
            // first mismatch returns false.
            while (i >= 0)
            {
                var hasPreviousLog = i > 0;
                if (!hasPreviousLog)
                {
                    var currentSignature = projectLogs[i].previousHash;

                    if (!signatureCheck!.Equals(currentSignature))
                    {
                        result = false;
                        break;
                    }

                    i--;
                    continue;
                }

                var previousLogHash = ComputeLogHash(projectLogs[i - 1]);

                if (!signatureCheck!.Equals(previousLogHash))
                {
                    result = false;
                    break;
                }

                signatureCheck = projectLogs[i].previousHash!;
                i--;
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return result;
    }
}
