/*
 * Holds one marker's read counts for a sample as strings, keyed by SNPID. It derives float figures
 * from them each time they are read. NOISY_HITS is conflicting plus unknown hits, CLEAN_HITS is
 * the total minus noisy hits, and Noise is the noisy share of the total as a percentage. Because
 * each derived property parses the strings anew, the count strings must hold numeric text before
 * any of them is read.
 */
using System.ComponentModel.DataAnnotations;
using ZALMERA.Common;

namespace ZALMERA.Model.ModelChimPlus;

public class SampleMarkerChimPlus : CommonBase
{
    private string snpId;
    private string totalHits;
    private string referenceHits;
    private string alternativeHits;
    private string unknownHits;
    private string conflictingHits;
    private int markerIndex;

    /// <summary>
    /// Marks SNPID as the entity key for data-annotation consumers.
    /// </summary>
    [Key]
    public string SNPID
    {
        get
        {
            return snpId;
        }
        set
        {
            snpId = value;
        }
    }

    public string TOT_HITS
    {
        get
        {
            return totalHits;
        }
        set
        {
            totalHits = value;
        }
    }

    public string REF_HITS
    {
        get
        {
            return referenceHits;
        }
        set
        {
            referenceHits = value;
        }
    }

    public string ALT_HITS
    {
        get
        {
            return alternativeHits;
        }
        set
        {
            alternativeHits = value;
        }
    }

    public string UNK_HITS
    {
        get
        {
            return unknownHits;
        }
        set
        {
            unknownHits = value;
        }
    }

    public string CONFL_HITS
    {
        get
        {
            return conflictingHits;
        }
        set
        {
            conflictingHits = value;
        }
    }

    public int MarkerIndex
    {
        get
        {
            return markerIndex;
        }
        set
        {
            markerIndex = value;
        }
    }

    /// <summary>
    /// Computed on every access and never cached, so it follows later changes to the hit strings.
    /// </summary>
    public float CLEAN_HITS => CalculateCleanHits();

    public float NOISY_HITS => CalculateNoisyHits();

    public float Noise => CalculateNoise();

    private float CalculateNoise()
    {
        // float.Parse uses the current culture and throws on null or non-numeric text.
        float total = float.Parse(TOT_HITS);
        // A zero total returns NaN instead of dividing by zero.
        if (total == 0f)
        {
            return float.NaN;
        }
        // Example: TOT_HITS "200", CONFL_HITS "6" and UNK_HITS "4" give 10 noisy hits, so the
        // noise is 100 × 10 / 200 = 5.
        return 100f * (NOISY_HITS / total);
    }

    private float CalculateNoisyHits()
    {
        return float.Parse(CONFL_HITS) + float.Parse(UNK_HITS);
    }

    private float CalculateCleanHits()
    {
        // Example: a total of 200 with 10 noisy hits gives 190 clean hits.
        return float.Parse(TOT_HITS) - NOISY_HITS;
    }
}
