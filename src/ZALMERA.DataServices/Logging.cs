/*
 * Appends timestamped entries to one text log whose path is fetched once, when the class is first
 * used. Info writes an optional message. Exception writes each exception in an inner-exception
 * chain. Both open the file in append mode on every call and return true.
 */
namespace ZALMERA.DataServices;
    using System;
    using System.IO;


    public class Logging
    {
        public static string logFilePath { get; set; }




        static Logging()
        {
            // Runs once before the first member access, so assigning logFilePath later redirects
            // every write that follows.
            logFilePath = ApplicationDirectoryService.GetLogFilePath();
        }


        public static bool Info(string info)
        {
            using (StreamWriter writer = new StreamWriter(logFilePath, true))
            {
                writer.WriteLine("-----------------------------------------------------------------------------");
                writer.WriteLine("Date : " + DateTime.Now.ToString());
                writer.WriteLine();

                // The break makes this run at most once, so a null message still leaves the
                // separator and date header.
                while (info != null)
                {
                    writer.WriteLine("Message : " + info);
                    break;
                }
            }

            return true;
        }

        public static bool Exception(Exception ex)
        {
            try
            {
                while (true)
                {
                    using (StreamWriter writer = new StreamWriter(logFilePath, true))
                    {
                        writer.WriteLine("-----------------------------------------------------------------------------");
                        writer.WriteLine("Date : " + DateTime.Now.ToString());
                        writer.WriteLine();

                        while (ex != null)
                        {
                            writer.WriteLine(ex.GetType().FullName);
                            writer.WriteLine("Message : " + ex.Message);
                            writer.WriteLine("StackTrace : " + ex.StackTrace);

                            // Walking InnerException writes the outermost exception first; a
                            // wrapper with one inner exception gives two blocks of type, message
                            // and stack trace.
                            ex = ex.InnerException;
                        }
                    }

                    break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error occurred during the process", e.Message);
            }

            // Returns true even when a write failed and was caught above.
            return true;
        }
    }
