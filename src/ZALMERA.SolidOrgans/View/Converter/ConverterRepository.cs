using ZALMERA.DataServices.Converter;
using ZALMERA.FASTQConverter;
using ZALMERA.FASTQConverter.Accept;
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZALMERA.SolidOrgans.View.Converter
{
    public class ConverterRepository
    {
        public async Task ConvertFastq(List<SampleInFastq> sampleNamesList,
            string PathToDestination, CancellationToken token)
        {
            await ConvertFastq(sampleNamesList, PathToDestination, token, ConfigurationProvider.GetApplicationConfguration(), ConfigurationProvider.GetApplicationSettings(), ConfigurationProvider.GetCurrentKit());
        }

        /// <summary>
        /// Converts with the given configuration, settings and kit, as the running application
        /// holds them.
        /// </summary>
        internal async Task ConvertFastq(List<SampleInFastq> sampleNamesList,
            string PathToDestination, CancellationToken token, ApplicationConfiguration applicationConfguration, ApplicationSettingsSO applicationSettings, KitObject currentKit)
        {
            // Resolving the pipeline once here makes an unsupported PipelineName throw before any
            // sample status changes.
            GetPipeline(applicationConfguration, currentKit);

            if (!applicationSettings.SoftwareSettings.MultiThreadConversion)
            {
                // The token is observed only before the task starts; once Convert runs, the
                // sequential loop never checks it and processes every sample with status ToBeConverted.
                await Task.Run(() => Convert(applicationConfguration, currentKit, sampleNamesList, PathToDestination, applicationSettings), token);
            }
            else
            {
                await ConvertInParallel(applicationConfguration, currentKit, sampleNamesList, PathToDestination, token, applicationSettings);
            }
        }

        private IPipelineRepository GetPipeline(ApplicationConfiguration configuration, KitObject kittype)
        {
            return (configuration.PipelineName) switch
            {
                "Accept" => new PipelineRepository(new Accept(kittype)),
                _ => throw new System.Exception(),
            };
        }

        private List<(ConversionResultsType1, SampleInFastq)> Convert(ApplicationConfiguration configuration, KitObject kittype, List<SampleInFastq> sampleNamesList, string pathToDestination, ApplicationSettingsSO applicationSettingsSO)
        {
            List<(ConversionResultsType1, SampleInFastq)> list = [];
            VersionLine versionLine = new(
                configuration.ApplicationVersion,
                configuration.FASTQConverterVersion,
                ((ApplicationSettingsBase)applicationSettingsSO).CultureSettings.SelectedDateFormat);
            using IEnumerator<SampleInFastq> enumerator = sampleNamesList.Where((SampleInFastq s) => s.ConversionStatus == ConversionStatus.ToBeConverted).GetEnumerator();
            while (enumerator.MoveNext())
            {
                SampleInFastq sampleInFastq = enumerator.Current;
                IConversionReportRepository conversionReportRepository = new ConversionReportRepository();
                sampleInFastq.pathToDestination = pathToDestination;
                sampleInFastq.ConversionStatus = ConversionStatus.Converting;
                try
                {
                    // A new pipeline is resolved for every sample, so no pipeline instance is
                    // shared between samples or threads.
                    IPipelineRepository pipeline = GetPipeline(configuration, kittype);
                    // Blocking on .Result wraps pipeline errors in an AggregateException. The
                    // catch below still marks the sample as Failed, but the logged message is the
                    // wrapper's, not the inner one.
                    ConversionResultsType1 conversionResultsType = pipeline.StartConversion<ConversionResultsType1>(sampleInFastq).Result;
                    // The report is waited for, so a sample whose report was not written ends as
                    // Failed, not Converted.
                    bool reportWritten = conversionReportRepository.ReportResults(conversionResultsType, sampleInFastq, sampleInFastq.pathToDestination, OutputFormats.txt, versionLine).Result;
                    sampleInFastq.SetQCResults(conversionResultsType);
                    sampleInFastq.ConversionStatus = reportWritten ? ConversionStatus.Converted : ConversionStatus.Failed;
                }
                catch (Exception ex)
                {
                    Exception ex2 = ex;
                    sampleInFastq.ConversionStatus = ConversionStatus.Failed;
                    Console.WriteLine("Conversion of sample file failed: " + ex2.Message);
                }
            }
            // The result list is never filled, so callers always get an empty list.
            return list;
        }

        private async Task<List<(ConversionResultsType1, SampleInFastq)>> ConvertInParallel(ApplicationConfiguration configuration, KitObject kittype, List<SampleInFastq> sampleNamesList, string pathToDestination, CancellationToken token, ApplicationSettingsSO applicationSettingsSO)
        {
            VersionLine versionLine = new(
                configuration.ApplicationVersion,
                configuration.FASTQConverterVersion,
                ((ApplicationSettingsBase)applicationSettingsSO).CultureSettings.SelectedDateFormat);
            List<(ConversionResultsType1, SampleInFastq)> list = [];
            try
            {
                // Parallel.ForEach receives no ParallelOptions, so the token is checked only
                // before the task starts and inside each item. Once the loop has begun, cancelling
                // does not throw OperationCanceledException, and the catch below is reached only
                // if cancellation comes before the task is scheduled.
                await Task.Factory.StartNew(() => Parallel.ForEach(sampleNamesList.Where((SampleInFastq s) => s.ConversionStatus == ConversionStatus.ToBeConverted), sampleInFastq =>
                {
                    // Items here were already filtered to ToBeConverted, so the Stopped check only
                    // matters if another thread changes the status mid-loop; the token check skips
                    // samples not yet started once cancellation is requested.
                    if (sampleInFastq.ConversionStatus == ConversionStatus.Stopped || token.IsCancellationRequested)
                    {
                        Console.WriteLine("Cancellation requested.");
                        return;
                    }
                    // Samples not flagged for conversion keep ToBeConverted, so a later cancellation
                    // marks them as Stopped.
                    if (!sampleInFastq.sampleToBeConverted)
                    {
                        return;
                    }
                    IConversionReportRepository reportRepository = new ConversionReportRepository();
                    sampleInFastq.pathToDestination = pathToDestination;
                    sampleInFastq.ConversionStatus = ConversionStatus.Converting;
                    try
                    {
                        IPipelineRepository pipeline = GetPipeline(configuration, kittype);
                        ConversionResultsType1 conversionResultsType = pipeline.StartConversion<ConversionResultsType1>(sampleInFastq).Result;
                        bool reportWritten = reportRepository.ReportResults(conversionResultsType, sampleInFastq, sampleInFastq.pathToDestination, OutputFormats.txt, versionLine).Result;
                        sampleInFastq.SetQCResults(conversionResultsType);
                        sampleInFastq.ConversionStatus = reportWritten ? ConversionStatus.Converted : ConversionStatus.Failed;
                    }
                    catch (Exception ex)
                    {
                        sampleInFastq.ConversionStatus = ConversionStatus.Failed;
                        Console.WriteLine("Conversion of sample file failed: " + ex.Message);
                    }
                }), token);
                return list;
            }
            catch (OperationCanceledException)
            {
                MarkUnprocessedAsCancelled(sampleNamesList);
                return list;
            }
        }

        /// <summary>
        /// Only samples still at ToBeConverted are changed; Converting, Converted and Failed keep their status. With
        /// an empty list, nothing happens.
        /// </summary>
        private void MarkUnprocessedAsCancelled(List<SampleInFastq> sampleNamesList)
        {
            using List<SampleInFastq>.Enumerator enumerator = sampleNamesList.FindAll((SampleInFastq s) => s.ConversionStatus == ConversionStatus.ToBeConverted).ToList().GetEnumerator();
            while (enumerator.MoveNext())
            {
                SampleInFastq sampleInFastq2 = enumerator.Current;
                sampleInFastq2.ConversionStatus = ConversionStatus.Stopped;
            }
        }
    }
}
