/*
 * Converts one sample's gzip-compressed FASTQ files into conversion results by streaming them
 * record by record into an injected pipeline. StartConversion first runs two checks that end the
 * process when either fails, then opens R1 and R2 and, where paths are given, the two index files.
 * Each loop pass reads one four-line record from every open file and passes all the fields to the
 * pipeline's CheckRead. Once R1 is exhausted, the pipeline's accumulated results are cast to the
 * requested type. The file and index-stream fields are set inside each call, so overlapping calls
 * on one instance share them.
 */
using System;
using GardaVia.SoS.Runtime;
using ZALMERA.Model;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.GZip;
using ZALMERA.FASTQConverter.Accept;




namespace ZALMERA.FASTQConverter
{
    public class PipelineRepository : IPipelineRepository
    {
        /// <summary>
        /// Set by StartConversion on each call. The index readers and streams stay null when the
        /// sample has no index path, which the using blocks below allow.
        /// </summary>
        private FileInfo R1;
        private FileInfo R2;
        private FileInfo I1;
        private FileInfo I2;
        private StreamReader sRead1;
        private StreamReader sRead2;
        private GZipInputStream gIn3;
        private GZipInputStream gIn4;
        /// <summary>
        /// Collects state across CheckRead calls and later reports it through GetConversionResults.
        /// </summary>
        private IPipeline pipeline;


        public PipelineRepository(IPipeline pipeline)
        {
            this.pipeline = pipeline;

        }

        public async Task<T> StartConversion<T>(SampleInFastq sampleInfo) where T : IConversionResults
        {
            string[] verifierArguments = GetVerifierArguments();
            // On failure, Exit(0) ends the whole process with a success code, so the caller gets
            // neither a result nor an exception.
            if (!Verifier.Verify(Verifier.FindMyAddress(Assembly.GetAssembly(typeof(PipelineRepository))), verifierArguments[0], verifierArguments[1], verifierArguments[2]))
            {
                System.Environment.Exit(0);
            }
            if (AChecker.WithAttachment())
            {
                System.Environment.Exit(0);
            }

            R1 = new FileInfo(sampleInfo.R1);
            R2 = new FileInfo(sampleInfo.R2);

            // An empty index path means that index file is never opened and its reader stays
            // unset.
            if (sampleInfo.I1 != "")
            {
                I1 = new FileInfo(sampleInfo.I1);
                gIn3 = new GZipInputStream(I1.OpenRead());
                sRead1 = new StreamReader(gIn3);
            }

            if (sampleInfo.I2 != "")
            {
                I2 = new FileInfo(sampleInfo.I2);
                gIn4 = new GZipInputStream(I2.OpenRead());
                sRead2 = new StreamReader(gIn4);

            }

            try
            {
                // Disposal runs in reverse order of the nesting, so the index streams opened
                // before the try are also closed here, including when an exception is thrown.
                using (GZipInputStream gIn1 = new GZipInputStream(R1.OpenRead()))
                {
                    using (GZipInputStream gIn2 = new GZipInputStream(R2.OpenRead()))
                    {
                        using (gIn3)
                        {
                            using (gIn4)
                            {
                                using (StreamReader r1Reader = new StreamReader(gIn1))
                                {
                                    using (StreamReader r2Reader = new StreamReader(gIn2))
                                    {
                                        using (sRead1)
                                        {
                                            using (sRead2)
                                            {
                                                // Only R1's end-of-stream check controls the loop.
                                                // R2 and the index files are read in step, one
                                                // four-line record per pass.
                                                while (!r1Reader.EndOfStream)
                                                {
                                                    string s11 = r1Reader.ReadLine();
                                                    string s12 = r1Reader.ReadLine();
                                                    string s13 = r1Reader.ReadLine();
                                                    string s14 = r1Reader.ReadLine().Replace("\n", string.Empty);

                                                    string s21 = r2Reader.ReadLine();
                                                    string s22 = r2Reader.ReadLine();
                                                    string s23 = r2Reader.ReadLine();
                                                    string s24 = r2Reader.ReadLine().Replace("\n", string.Empty);

                                                    // These stay empty unless both index paths are
                                                    // given, so the pipeline still receives ten
                                                    // arguments either way.
                                                    string s3 = "";
                                                    string s41 = "";

                                                    if (sampleInfo.I1 != "" && sampleInfo.I2 != "")
                                                    {
                                                        // Each index record's first three lines are read
                                                        // only to advance the reader; just the fourth line
                                                        // is kept.
                                                        sRead1.ReadLine();
                                                        sRead1.ReadLine().Replace("\n", string.Empty);
                                                        sRead1.ReadLine();
                                                        s3 = sRead1.ReadLine().Replace("\n", string.Empty);

                                                        sRead2.ReadLine();
                                                        sRead2.ReadLine().Replace("\n", string.Empty);
                                                        sRead2.ReadLine();
                                                        s41 = sRead2.ReadLine().Replace("\n", string.Empty);
                                                    }
                                                    pipeline.CheckRead(s11, s12, s13, s14, s21, s22, s23, s24, s3, s41);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Task.FromResult completes at once, so no asynchronous work
                                // happens here. ChangeType returns the value unchanged when it is
                                // already a T; otherwise the value must be convertible, or an
                                // InvalidCastException is thrown.
                                T result = await Task.FromResult((T)Convert.ChangeType(pipeline.GetConversionResults(), typeof(T)));

                                return result;
                            }
                        }
                    }
                }

            }

            catch (Exception ex)
            {

                // The message is written to the console before the exception is passed on to the
                // caller.
                Console.WriteLine("Exception in Reading fastq " + ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Builds the three strings passed to Verifier.Verify, each made by Accept.DecryptString
        /// with the same seed and key.
        /// </summary>
        public static string[] GetVerifierArguments()
        {
            int seed = 11;
            string key = "61H66ZL004Q3PZJS3J0WWSAC3QC2USW9UWZPJ1B5XVWPOSPZY7AS9WMO0ECPWTF";

            string[] arguments = new string[3];
            arguments[0] = Accept.Accept.DecryptString("", seed, key);
            arguments[1] = Accept.Accept.DecryptString("", seed, key);
            arguments[2] = Accept.Accept.DecryptString("", seed, key);
            return arguments;
        }

    }
}
