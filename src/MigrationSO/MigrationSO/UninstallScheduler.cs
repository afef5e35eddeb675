/*
 * Schedules silent Windows Installer uninstalls of two fixed product codes by creating one-shot
 * scheduled tasks that run as SYSTEM. ExecuteUninstall checks for administrator membership, then
 * calls CreateScheduledTask for each code with a staggered delay. That method builds the schtasks
 * arguments, runs them through RunProcess, and then queries to confirm the task exists. Every path
 * through ExecuteUninstall ends the process with exit code 0, errors included.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;

namespace MigrationSO
{
    public class UninstallScheduler
    {
        public static void ExecuteUninstall()
        {
            try
            {
                string[] productCodes = new string[]
                {
                    "{1D70152D-6B1E-442F-8B20-4BEA85C420B6}",
                    "{33F6C593-30C9-4450-BF3F-8EB1B982665A}"
                };

                if (!IsAdministrator())
                {
                    Environment.Exit(0);
                }

                // The index sets the delay, so the first code is scheduled one minute from now and
                // the second two minutes from now.
                for (int i = 0; i < productCodes.Length; i++)
                {
                    CreateScheduledTask(productCodes[i], i + 1);
                }

                Environment.Exit(0);
            }
            catch (Exception)
            {
                Environment.Exit(0);
            }
        }

        private static void CreateScheduledTask(string productCode, int delayMinutes)
        {
            // Only hours and minutes are written into /st, so at 10:15:40 with a delay of 1 the
            // task is set for 10:16.
            DateTime time = System.DateTime.Now.AddMinutes(delayMinutes);

            // The second GUID segment keeps task names distinct, e.g. "6B1E" gives
            // ZalmeraIVD_6B1E_Uninstall.
            string taskName = $"ZalmeraIVD_{productCode.Split("-")[1]}_Uninstall";

            string createArgs =
                $"/create /tn \"{taskName}\" " +
                $"/tr \"msiexec /x {productCode} /quiet /norestart\" " +
                $"/sc once /st {time.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture)} " +
                $"/ru SYSTEM /rl HIGHEST /f";

            int result = RunProcess("schtasks.exe", createArgs);

            // A nonzero schtasks exit code ends the whole process here, so any later product codes
            // get no task.
            if (result != 0)
            {
                Environment.Exit(0);      //Task Creation Failed
            }

            string queryArgs = $"/query /tn \"{taskName}\"";

            int queryResult = RunProcess("schtasks.exe", queryArgs);

            if (queryResult != 0)
            {
                Environment.Exit(0);      //Task does not exist after creation
            }
        }

        private static bool IsAdministrator()
        {
            try
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal principal = new WindowsPrincipal(identity);
                    return principal.IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
            catch
            {
                return false;
            }
        }

        private static int RunProcess(string fileName, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = fileName;
            psi.Arguments = arguments;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;

            using (Process p = Process.Start(psi))
            {
                // ExitCode can only be read once the process has ended.
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}
