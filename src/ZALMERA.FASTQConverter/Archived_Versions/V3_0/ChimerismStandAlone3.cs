/*
 * Computes QC pass and discard percentages for a sample's paired-end reads: Main builds a
 * MeasureCommonClass from the sample, kit and version line, reads its paired-end and passed
 * counts, sets both percentages, calls Dispse and returns the same sample object.
 */
using ZALMERA.Common;
using ZALMERA.FASTQConverter.Model;
using ZALMERA.Model;
using ZALMERA.Model.ModelV3;

namespace ZALMERA.FASTQConverter.Archived_Versions.V3_0;

public class ChimerismStandAlone3 : CommonBase, IChimerismStandAlone3
{
    private int _number_pe;

    public int number_pe
    {
        get
        {
            return _number_pe;
        }
        set
        {
            _number_pe = value;
        }
    }

    private float _QC_passed_percentage;

    public float QC_passed_percentage
    {
        get
        {
            return _QC_passed_percentage;
        }
        set
        {
            _QC_passed_percentage = value;
        }
    }

    private float _QC_discarded_percentage;

    public float QC_discarded_percentage
    {
        get
        {
            return _QC_discarded_percentage;
        }
        set
        {
            _QC_discarded_percentage = value;
        }
    }

    public async Task<SampleInFastq> Main(SampleInFastq sample, KitObject kit, VersionLine versionLine)
    {
        MeasureCommonClass measureCommonClass = new MeasureCommonClass(sample, kit, versionLine);
        number_pe = measureCommonClass.numbers_pe;
        QC_passed_percentage = (measureCommonClass.passed_pe * 100) / number_pe;
        // Discarded is the remainder to 100, so the two shares add up to 100; for example, 80
        // passed of 100 gives 80 and 20.
        QC_discarded_percentage = 100 - QC_passed_percentage;
        measureCommonClass.Dispse();
        return sample;
    }
}
