using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZALMERA.Model;
using ZALMERA.Common;
using System.Runtime;
using System.Linq;
using System.Collections.Concurrent;
using System.Threading;

namespace ZALMERA.DataServices
{
    public class FileService
    {
        #region IO basic operations

        /// <summary>
        /// Checks if the given file exist in the given path.
        /// </summary>
        /// <param name="filePath">Specify the file to check existance for including the path.</param>
        public static bool CheckIfFileExist(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <summary>
        /// Checks if the given directory exist.
        /// </summary>
        /// <param name="directoryPath">Path to the directory including path.</param>
        public static bool CheckIfDirectoryExist(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        /// <summary>
        /// Creates a directory on the give parth if not existing.
        /// </summary>
        /// <param name="path">Path to the directory including path.</param>
        public static void CreateDirectory(string path)
        {
            //If directory doesnt exist create it.
            Directory.CreateDirectory(path);
        }

        #region Async Stream based I/O

        /// <summary>
        /// Writes the given string asynchronously to a encrypted file in the specified path.
        /// </summary>
        /// <param name="content">Text to be written.</param>
        /// <param name="filePath">Full path including the filename of the file to add the text.</param>
        public static async Task WriteEncrypt(string content, string filePath)
        {
            try
            {
                byte[] encryptedText = Aes_Class.EncryptStringToBytes_Aes(content);

                // FileMode.Create truncates an existing file to zero length, so the seek to the
                // end just below lands at position 0 and the old content is overwritten.
                using (FileStream writeStream = File.Open(filePath, FileMode.Create))
                {
                    writeStream.Seek(0, SeekOrigin.End);
                    await writeStream.WriteAsync(encryptedText, 0, encryptedText.Length);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown here, so callers can tell whether the write
                // failed.
                Logging.Exception(ex);
                throw;
            }
        }

        #endregion

        #region Synchronous operations

        /// <summary>
        /// Writes the given string asynchronously to a file.
        /// </summary>
        /// <param name="content">Text to be written.</param>
        /// <param name="filePath">Full path including the filename of the file to add the text.</param>
        public static async Task WriteAllText(string content, string filePath)
        {
            // Despite the async signature this runs synchronously. Failures are logged and
            // swallowed, unlike WriteAllTextAsync, which rethrows them.
            try
            {
                File.WriteAllText(filePath, content);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
        }

        /// <summary>
        /// Writes the given string asynchronously to a file.
        /// </summary>
        /// <param name="content">Text to be written.</param>
        /// <param name="filePath">Full path including the filename of the file to add the text.</param>
        public static async Task WriteAllTextAsync(string content, string filePath)
        {
            try
            {
                File.WriteAllText(filePath, content);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                throw;
            }
        }

        /// <summary>
        ///  Sets the Hidden attribute on an existing file.
        /// </summary>
        /// <param name="filePath">Path to the file to hide.</param>
        public static void SetHiddenAttribute(string filePath)
        {
            File.SetAttributes(@filePath, File.GetAttributes(@filePath) | FileAttributes.Hidden);
        }

        /// <summary>
        /// Reads the given encrypted text asychronously to a file.
        /// </summary>
        /// <param name="filePath">Full path including the filename of the file to del extract the text from.</param>
        /// /// <returns>Decrypted file content.</returns>
        public static async Task<string> ReadDecrypt(string filePath)
        {
            try
            {
                // A missing file gives null, and so does a failed read or decrypt. The caller
                // cannot tell these apart.
                if (CheckIfFileExist(filePath))
                {
                    byte[] encryptedText = File.ReadAllBytes(filePath);
                    return Aes_Class.DecryptStringFromBytes_Aes(encryptedText);
                }

                return null;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }

            return null;
        }

        /// <summary>
        /// Reads the given text asychronously to a file.
        /// </summary>
        /// <param name="filePath">Full path including the filename of the file to del extract the text from.</param>
        /// /// <returns>File content.</returns>
        public static async Task<string> ReadAllText(string filePath)
        {
            try
            {
                if (CheckIfFileExist(filePath))
                {
                    return File.ReadAllText(filePath);
                }

                return null;
            }
            catch (ArgumentNullException ex)
            {
                Logging.Exception(ex);
            }
            catch (IOException ex)
            {
                Logging.Exception(ex);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Deletes the file asynchronously.
        /// </summary>
        /// <param name="filePath">Full path including the filename of the file to delete.</param>
        public static async Task<bool> DeleteAsync(string filePath)
        {
            if (File.Exists(filePath))
            {
                await Task.Run(() => File.Delete(filePath));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the data in the provided file path and returns the kit object. The file should be created by this application only.
        /// </summary>
        /// <returns>The kit file.</returns>
        public static async Task<KitObject> LoadKitObject()
        {
            KitObject result = null;

            try
            {
                var data = await FileService.ReadDecrypt(ApplicationDirectoryService.GetKitsFilePath());
                // If ReadDecrypt returns null, the deserialize step throws, and the catch below
                // turns that into a null result.
                result = JsonConvert.DeserializeObject<KitObject>(data);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// ZALMERA
        /// </summary>
        public static async Task<KitObject> LoadKitObject(ApplicationConfiguration appconfig)
        {
            KitObject result = null;
            try
            {
                var data = await FileService.ReadDecrypt(ApplicationDirectoryService.GetKitsFilePath(appconfig.KitFileName));
                result = JsonConvert.DeserializeObject<KitObject>(data);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// ZALMERA version overloaded to be called by the HLALoss App
        /// </summary>
        public static async Task<KitObject> LoadKitObject(ApplicationConfigurationHLALoss appconfig)
        {
            KitObject result = null;
            try
            {
                var data = await FileService.ReadDecrypt(ZALMERA.DataServices.IO.ApplicationDirectoryServiceHLALoss.GetKitsFilePath(appconfig.KitFileName));
                result = JsonConvert.DeserializeObject<KitObject>(data);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// ZALMERA
        /// </summary>
        public static async Task<KitObject> LoadKitObject(string pathToKit)
        {
            KitObject result = null;
            try
            {
                var data = await FileService.ReadDecrypt(pathToKit);
                result = JsonConvert.DeserializeObject<KitObject>(data);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Writes the given lines of text into the file at the given output path.
        /// </summary>
        public static Task<bool> ReportAsText(string outputFullPath, string[] content)
        {
            File.WriteAllLines(outputFullPath, content);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Writes the given conversions results into the file in JSON format to the given output path.
        /// </summary>
        public static async Task<bool> ReportAsJson(IConversionResults result, string outputFullPath)
        {
            string contents = null;

            try
            {
                contents = JsonConvert.SerializeObject(result);

                // WriteAllTextAsync rethrows its errors, so this method returns false when
                // nothing was written.
                await FileService.WriteAllTextAsync(contents, outputFullPath);

                contents = null;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Releases the file held open by the last leased read.
        /// </summary>
        public static async Task ReleaseCurrentOpenHandlesAsync(string projectPath)
        {
            currentLease?.Dispose();
            currentLease = null;
        }

        #endregion

        /// <summary>
        /// This static slot is shared by every caller of the class and is not guarded by a lock.
        /// </summary>
        private static OpenFileLease currentLease;

        /// <summary>
        /// Entries are added once per distinct full path and never removed, so the dictionary grows
        /// with the number of files written.
        /// </summary>
        private static readonly ConcurrentDictionary<string, SemaphoreSlim> fileLocks = new ConcurrentDictionary<string, SemaphoreSlim>(StringComparer.OrdinalIgnoreCase);

        public static async Task<string> ReadDecryptWithLease(string filePath, FileShare shareMode = FileShare.ReadWrite)
        {
            if (!CheckIfFileExist(filePath))
            {
                return null;
            }

            // Only one lease exists at a time, so a new leased read closes whatever file the
            // previous one held open.
            currentLease?.Dispose();
            currentLease = null;

            // The stream is opened here but not in a using block. On success it stays open inside
            // the lease, and every other path disposes of it by hand.
            var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, shareMode, 4096, useAsync: true);

            try
            {
                // Reading starts at offset 0, so the whole file is read regardless of where the
                // stream was positioned.
                fs.Seek(0, SeekOrigin.Begin);

                long length = fs.Length;
                if (length < 0)
                {
                    throw new IOException("Invalid file length.");
                }

                // A single byte array cannot hold more than int.MaxValue bytes. Larger files are
                // rejected before any allocation is tried.
                if (length > int.MaxValue)
                {
                    throw new IOException($"Encrypted file is too large to read into memory. Size: {length} bytes.");
                }

                int totalBytes = checked((int)length);
                byte[] encryptedBytes = new byte[totalBytes];

                int readStart = 0;
                // ReadAsync may return fewer bytes than requested, so the loop keeps reading until
                // the buffer is full. Example: a 10000-byte file read as 4096 + 4096 + 1808.
                while (readStart < totalBytes)
                {
                    int bytesRead = await fs.ReadAsync(encryptedBytes, readStart, totalBytes - readStart).ConfigureAwait(false);
                    // A zero-byte read before the buffer is full means the file got shorter after
                    // its length was taken. The method throws instead of decrypting a partial
                    // buffer.
                    if (bytesRead == 0)
                    {
                        throw new IOException($"Unexpected EOF while reading encrypted file. Expected {totalBytes} bytes, got {readStart}.");
                    }
                    readStart += bytesRead;
                }

                var plain = Aes_Class.DecryptStringFromBytes_Aes(encryptedBytes);

                // An empty or whitespace-only result gives no lease. The file is closed and the
                // caller gets null.
                if (string.IsNullOrWhiteSpace(plain))
                {
                    fs.Dispose();
                    return null;
                }

                // The lease takes ownership of the open stream. It stays open until the next
                // leased read or until ReleaseCurrentOpenHandlesAsync is called.
                currentLease = new OpenFileLease(filePath, fs);
                return plain;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                fs.Dispose();
                // The exception is logged and rethrown after the stream is closed, so no handle
                // leaks on failure.
                throw;
            }
        }

        /// <summary>
        /// Checks whether the given file can be written, or whether a file can be created in its directory.
        /// </summary>
        /// <param name="filePath">Full path of the file to check.</param>
        public static bool HasWritePermission(string filePath)
        {
            bool check = false;

            try
            {
                // Check whether a path is given.
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    return false;
                }

                // Check whether file already exist. If it already exists check whether it can be overwritten.
                if (File.Exists(filePath))
                {
                    // Open file for writing while allowing others to read and write.
                    using (FileStream fileStream = new FileStream(
                        filePath,
                        FileMode.Open,
                        FileAccess.Write,
                        FileShare.ReadWrite))
                    {
                        return true;
                    }
                }

                string filePathExclFile = Path.GetDirectoryName(filePath);
                bool filePathExclFileNotExist = string.IsNullOrWhiteSpace(filePathExclFile);

                // Check whether its a root directory or the parent path doesFileExist.
                if (filePathExclFileNotExist)
                {
                    filePathExclFile = Directory.GetCurrentDirectory();
                }

                if (!Directory.Exists(filePathExclFile))
                {
                    return false;
                }

                // Create random file name.
                string path = Path.Combine(filePathExclFile, Path.GetRandomFileName());
                // A one-byte buffer and DeleteOnClose mean the probe file is removed as soon as
                // the stream closes.
                using (FileStream fileStream = File.Create(
                    path,
                    1,
                    FileOptions.DeleteOnClose))
                {
                }

                // Reached here means file can be created and written in the directory.
                check = true;
            }
            catch
            {
                // Do nothing..
                check = false;
            }

            return check;
        }

        private static SemaphoreSlim GetFileLock(string filePath)
        {
            return fileLocks.GetOrAdd(Path.GetFullPath(filePath), _ => new SemaphoreSlim(1, 1));
        }

        /// <summary>
        /// Atomically writes encrypted content to disk using a lock-protected temp file,
        /// a backup file swap, and cleanup of the temporary files.
        /// </summary>
        public static async Task WriteEncryptAtomic(string content, string filePath, ApplicationConfiguration appConfig = null)
        {
            // The lock key is the full path, compared without regard to case, so two spellings of
            // the same file share one semaphore. This only serialises writers inside this process;
            // other processes are not blocked.
            var semaphore = FileService.GetFileLock(filePath);
            await semaphore.WaitAsync().ConfigureAwait(false);

            string tempFilePath = filePath + ".tmp";
            string backupFilePath = filePath + ".bak";

            try
            {
                byte[] encryptedContent = Aes_Class.EncryptStringToBytes_Aes(content);

                string directory = Path.GetDirectoryName(filePath);

                if (!string.IsNullOrWhiteSpace(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                if (File.Exists(tempFilePath))
                {
                    File.SetAttributes(tempFilePath, FileAttributes.Normal);
                    File.Delete(tempFilePath);
                }

                // FileShare.None keeps anything else from opening the temp file while it is being
                // written, so no reader can see a half-written copy.
                await using (FileStream fileStream = new FileStream(
                    tempFilePath,
                    FileMode.Create,
                    FileAccess.Write,
                    FileShare.None,
                    bufferSize: 4096,
                    useAsync: true))
                {
                    // The temp file stays hidden while it exists. After the swap the target gets
                    // FileAttributes.Normal again, so this attribute never stays on the saved
                    // file.
                    File.SetAttributes(tempFilePath, FileAttributes.Hidden);
                    await fileStream.WriteAsync(encryptedContent, 0, encryptedContent.Length).ConfigureAwait(false);
                    // The flush has to finish before the stream is disposed and the file is
                    // swapped in, or the replacement could hold only part of the bytes.
                    await fileStream.FlushAsync().ConfigureAwait(false);
                }

                // File.Replace needs the destination to exist, so the first save of a file falls
                // back to a plain move instead.
                if (File.Exists(filePath))
                {
                    // The old content goes to the .bak file during the swap. The finally block
                    // deletes that .bak again, so it lasts only for the length of this call.
                    File.Replace(tempFilePath, filePath, backupFilePath, ignoreMetadataErrors: true);
                }
                else
                {
                    File.Move(tempFilePath, filePath);
                }

                // This clears every attribute on the target, including the Hidden flag carried
                // over from the temp file, and also any attribute the file had before.
                File.SetAttributes(filePath, FileAttributes.Normal);

                // A failure in the backup copy is logged inside CopyToBackupFolder and does not
                // fail the save.
                if (appConfig != null)
                {
                    FileService.CopyToBackupFolder(filePath, appConfig);
                }
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                throw;
            }
            finally
            {
                // The nested finally makes sure the semaphore is released even when cleanup
                // throws. Without it, one failed delete would block every later write to this
                // path.
                try
                {
                    try
                    {
                        // Cleanup also runs after a failure. In that case it can remove a leftover
                        // .tmp or .bak from the failed swap.
                        FileService.DeleteTemporaryFiles(tempFilePath, backupFilePath);
                    }
                    catch (Exception ex)
                    {
                        Logging.Exception(ex);
                    }
                }
                finally
                {
                    semaphore.Release();
                }
            }
        }

        private static void DeleteTemporaryFiles(string tempFilePath, string backupFilePath)
        {
            if (File.Exists(tempFilePath))
            {
                File.Delete(tempFilePath);
            }

            if (File.Exists(backupFilePath))
            {
                File.Delete(backupFilePath);
            }
        }

        private static void CopyToBackupFolder(string filePath, ApplicationConfiguration appConfig)
        {
            try
            {
                string backupFilePath = FileService.GetBackupFilePath(filePath, appConfig);
                File.Copy(filePath, backupFilePath, overwrite: true);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
            }
        }

        private static string GetBackupFilePath(string filePath, ApplicationConfiguration appConfig)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The backup folder sits under LocalApplicationData in the app's own subfolder, not
            // next to the source file.
            string backupFolder = Path.Combine(path, appConfig.AppName, appConfig.BackupFolderName);

            if (!Directory.Exists(backupFolder))
            {
                try
                {
                    // If the folder cannot be created, the error is logged here and the File.Copy
                    // after it then fails and is logged by the caller.
                    CreateDirectory(backupFolder);
                }
                catch (Exception ex)
                {
                    Logging.Exception(ex);
                }
            }

            // Example: "kits.dat" becomes "kits_Backup.dat". Each save overwrites the previous
            // backup, so only one copy is kept.
            string backupFileName = $"{Path.GetFileNameWithoutExtension(filePath)}{"_Backup"}{Path.GetExtension(filePath)}";
            return Path.Combine(backupFolder, backupFileName);
        }

        /// <summary>
        /// Synchronously writes encrypted content to a file, replacing any existing content.
        /// </summary>
        /// <param name="content">Content to encrypt and write.</param>
        /// <param name="filePath">Full path of the file to write.</param>
        public static void WriteEncryptSync(string content, string filePath)
        {
            try
            {
                byte[] encryptedContent = Aes_Class.EncryptStringToBytes_Aes(content);

                using (FileStream fileStream = System.IO.File.Open(
                    filePath,
                    FileMode.Create))
                {
                    fileStream.Seek(0, SeekOrigin.End);
                    fileStream.Write(encryptedContent, 0, encryptedContent.Length);
                }
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                throw;
            }
        }

        /// <summary>
        /// Synchronously writes the given string to a file.
        /// </summary>
        /// <param name="content">Text to be written.</param>
        /// <param name="filePath">Full path including the filename of the file to add the text.</param>
        public static void WriteAllTextSync(string content, string filePath)
        {
            try
            {
                File.WriteAllText(filePath, content);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                throw;
            }
        }

        /// <summary>
        /// Synchronously reads the given encrypted text from a file.
        /// </summary>
        /// <param name="filePath">Full path including the filename of the file to extract the text from.</param>
        /// <returns>Decrypted file content, or null if the file does not exist.</returns>
        public static string ReadDecryptSync(string filePath)
        {
            try
            {
                if (!CheckIfFileExist(filePath))
                {
                    return null;
                }

                // On failure this returns null just like a missing file, unlike WriteEncryptSync,
                // which rethrows.
                byte[] bytes = File.ReadAllBytes(filePath);
                return Aes_Class.DecryptStringFromBytes_Aes(bytes);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                return null;
            }
        }

        /// <summary>
        /// Synchronously reads the given text from a file.
        /// </summary>
        /// <param name="filePath">Full path including the filename of the file to extract the text from.</param>
        /// <returns>File content, or null if the file does not exist.</returns>
        public static string ReadAllTextSync(string filePath)
        {
            try
            {
                if (!CheckIfFileExist(filePath))
                {
                    return null;
                }

                return File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                return null;
            }
        }

        /// <summary>
        /// Synchronously deletes the file if it exists.
        /// </summary>
        /// <param name="filePath">Full path including the filename of the file to delete.</param>
        /// <returns>True if the file was deleted, false if it did not exist or an error occurred.</returns>
        public static bool DeleteSync(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }

                File.Delete(filePath);
                return true;
            }
            catch (Exception ex)
            {
                Logging.Exception(ex);
                return false;
            }
        }

        /// <summary>
        /// Synchronously writes encrypted content atomically with file-level locking, a backup file swap, and cleanup of the temporary files.
        /// </summary>
        /// <param name="content">Content to encrypt and write.</param>
        /// <param name="filePath">Full path including the filename of the file to write.</param>
        /// <param name="appConfig">Optional application configuration for backup file handling.</param>
        public static void WriteEncryptAtomicSync(string content, string filePath, ApplicationConfiguration appConfig = null)
        {
            // This blocks the calling thread until the async write finishes. Because of the
            // ConfigureAwait(false) calls inside, the continuations do not need the caller's
            // context to resume.
            System.Runtime.CompilerServices.TaskAwaiter awaiter = WriteEncryptAtomic(content, filePath, appConfig).GetAwaiter();
            awaiter.GetResult();
        }
    }
}
