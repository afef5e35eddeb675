using System;
using System.IO;
using System.Security.Principal;

class Program
{
    static void Main()
    {
        try
        {

            // This is the per-user local application data folder, so
            // the migration only covers the account running the helper.
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            string oldPath = Path.Combine(localAppData, "ZalmeraSolidOrgans", "Config", "App.Config");
            string newFolder = Path.Combine(localAppData, "ZalmeraSolidOrgans","IVDR", "Config");
            string newPath = Path.Combine(newFolder, "App.Config");

            //The CopyAppConfigSafely method checks whether the file exists, 
            //if it does not exist, it skips the copy operation. 
            CopyAppConfigSafely(oldPath, newFolder, newPath);

            // ExecuteUninstall always ends the process itself, so nothing after this call runs on
            // any path.
            MigrationSO.UninstallScheduler.ExecuteUninstall();

            // Every path exits with code 0, so an installer running this helper never sees a
            // failure.
            Environment.Exit(0);
        }
        catch(Exception)
        {
            Environment.Exit(0);
        }        
    }

    private static void CopyAppConfigSafely(string oldPath, string newFolder, string newPath)
    {
        try
        {
            // A missing source is not an error; there is simply nothing to migrate.
            if (!File.Exists(oldPath))
            {
                Console.WriteLine("App.Config not found. Skipping move.");
                return;
            }

            //If there's an App.Config in IVDR folder skip
            if (File.Exists(newPath))
            {
                Console.WriteLine($"App.Config found in {newFolder}. Skipping move");
                return;
            }

            if (!Directory.Exists(newFolder))
            {
                Directory.CreateDirectory(newFolder);
                Console.WriteLine($"Created directory: {newFolder}");
            }

            // Overwrite is only reached when the target was absent a moment earlier.
            File.Copy(oldPath, newPath, overwrite: true);
            Console.WriteLine($"Config copied to: {newPath}");
        }
        catch (IOException ioEx)
        {
            Console.WriteLine($"File I/O error while moving config: {ioEx.Message}");
        }
        catch (UnauthorizedAccessException unauthorizedEx)
        {
            Console.WriteLine($"Permission error while moving config: {unauthorizedEx.Message}");
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Unexpected error while moving config: {ex.Message}");
        }
    }
}
