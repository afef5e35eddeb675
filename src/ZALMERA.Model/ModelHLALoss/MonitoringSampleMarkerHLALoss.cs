/*
 * Holds one monitoring sample's read counts for one marker and derives quality flags and a
 * chimerism percentage from them. VAF, the unexpected-VAF flag, and the coverage and noise checks
 * are recomputed on every read from inherited hit counts. The coverage and noise getters also
 * store their severity in LCType and BNType. A caller first runs InitInformative or
 * InitUninformative with marker data. Only the informative path computes Chimerism, and only the
 * uninformative path runs the sample-mixup check.
 */
using System;
using ZALMERA.Model.Enums;

namespace ZALMERA.Model.ModelHLALoss
{
    [Serializable]
    public class MonitoringSampleMarkerHLALoss : SampleMarkerHLALoss
    {
      /// <summary>
      /// Only this flag's setter raises a change notification; the other settable properties assign
      /// silently.
      /// </summary>
      private bool _IsUsed;

    public bool IsUsed
    {
      get
      {
        return this._IsUsed;
      }
      set
      {
        this._IsUsed = value;
        this.RaisePropertyChanged(nameof (IsUsed));
      }
    }

    /// <summary>
    /// Set only as a side effect of reading HasLowCoverage, and left unchanged whenever that check
    /// returns false.
    /// </summary>
    private WarningLevel _LCType;
    public WarningLevel LCType
    {
      get
      {
        return this._LCType;
      }
      set
      {
        this._LCType = value;
      }
    }

    /// <summary>
    /// Set only as a side effect of reading HasBackgroundNoise, and left unchanged whenever that
    /// check returns false.
    /// </summary>
    private WarningLevel _BNType;
    public WarningLevel BNType
    {
      get
      {
        return this._BNType;
      }
      set
      {
        this._BNType = value;
      }
    }

    private float _Chimerism;
    public float Chimerism
    {
      get
      {
        return this._Chimerism;
      }
      set
      {
        this._Chimerism = value;
      }
    }

    private bool _IsInformative;
    public bool IsInformative
    {
      get
      {
        return this._IsInformative;
      }
      set
      {
        this._IsInformative = value;
      }
    }

    private bool _PossibleSampleMixup;
    public bool PossibleSampleMixup
    {
      get
      {
        return this._PossibleSampleMixup;
      }
      set
      {
        this._PossibleSampleMixup = value;
      }
    }

    private string _CombinedStat;
    public string CombinedStat
    {
      get
      {
        return this._CombinedStat;
      }
      set
      {
        this._CombinedStat = value;
      }
    }

    private InformativeFor _InformativeFor;
    public InformativeFor InformativeFor
    {
      get
      {
        return this._InformativeFor;
      }
      set
      {
        this._InformativeFor = value;
      }
    }

    public float VAF
    {
      get
      {
        return this.CalculateVaf();
      }
    }

    public bool HasUnexpectedVaf
    {
      get
      {
        return this.CheckUnexpectedVaf();
      }
    }

    /// <summary>
    /// Complement of Chimerism, so 12.5 gives 87.5; a -1 sentinel from InitChimerism shows up here
    /// as 101.
    /// </summary>
    public float ChimerismDonor
    {
      get
      {
        return 100f - this.Chimerism;
      }
    }

    public bool HasLowCoverage
    {
      get
      {
        return this.CheckLowCoverage();
      }
    }

    public bool HasBackgroundNoise
    {
      get
      {
        return this.CheckBackgroundNoise();
      }
    }

    private MarkerType _MarkerType;
    public MarkerType MarkerType
    {
      get
      {
        return this._MarkerType;
      }
      set
      {
        this._MarkerType = value;
      }
    }

    private bool CheckLowCoverage()
    {
      // ALT_HITS and REF_HITS are strings converted to unsigned integers. A total below 1000 is an
      // error and 1000 to 4999 is a warning, so 600 plus 900 gives Warning.
      float totalReads = (float) (Convert.ToUInt32(ALT_HITS) + Convert.ToUInt32(REF_HITS));
        if ((double) totalReads < 5000.0)
      {
        if ((double) totalReads >= 1000.0)
        {
          this.LCType = WarningLevel.Warning;
          return true;
        }
        this.LCType = WarningLevel.Error;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Only markers whose recipient and donor stats are identical can be flagged. A +/+ pair flags
    /// when VAF exceeds 2, a -/- pair when VAF is under 98, and a +/- pair when VAF falls outside
    /// 30 to 70. Any other equal pair returns false.
    /// </summary>
    public bool CheckSampleMixup(InformativityHLALoss marker)
    {
        bool isPossibleMixup = false;
        string combinedStat = string.Empty;
        if (marker.RecipientStat != marker.DonorStat)
            return false;
        combinedStat = MonitoringSampleMarkerHLALoss.CombineStats(marker.RecipientStat, marker.DonorStat);
        if (combinedStat == "+/+%+/+")
        {
            if ((double) this.VAF > 2.0)
                isPossibleMixup = true;
        }
        else if (combinedStat == "-/-%-/-")
        {
            if ((double) this.VAF < 98.0)
                isPossibleMixup = true;
        }
        else if (combinedStat == "+/-%+/-")
        {
            if ((double) this.VAF < 30.0 || (double) this.VAF > 70.0)
                isPossibleMixup = true;
        }
        return isPossibleMixup;
    }

    private static string CombineStats(string recipientStat, string donorStat)
    {
      return recipientStat + "%" + donorStat;
    }

    /// <summary>
    /// Uninformative markers are never used and get no chimerism value.
    /// </summary>
    internal void InitUninformative(InformativityHLALoss marker)
    {
      this.InformativeFor = InformativeFor.Uninformative;
      this.IsUsed = false;
      this.IsInformative = false;
      this.MarkerType = marker.MarkerType;
      this.MarkerIndex = marker.MarkerIndex;
      this.PossibleSampleMixup = this.CheckSampleMixup(marker);
    }

    private bool CheckBackgroundNoise()
    {
        // Noise below 1 passes, 1 up to just under 2 is a warning, and 2 or more is an error.
        if ((double) this.Noise < 1.0)
            return false;
        if ((double) this.Noise < 2.0)
        {
            this.BNType = WarningLevel.Warning;
            return true;
        }
        this.BNType = WarningLevel.Error;
        return true;
    }

    private float CalculateVaf()
    {
        // Alternate hits as a percentage of CLEAN_HITS, so 150 of 3000 gives 5; -1 means there are
        // no clean hits.
        if (this.CLEAN_HITS != 0.0)
            return float.Parse(this.ALT_HITS) / (float) this.CLEAN_HITS * 100f;
        return -1f;
    }

    private bool CheckUnexpectedVaf()
    {
        // True only for VAF strictly between 2 and 30, or from above 70 to below 98. For example,
        // 25 and 80 are flagged, while 50, 1 and the -1 no-data value are not.
        if ((double) this.VAF < 30.0)
            return (double) this.VAF > 2.0;
        if ((double) this.VAF >= 98.0)
            return false;
        return (double) this.VAF > 70.0;
    }

    /// <summary>
    /// Marks the marker informative and decides its use from its type. InitChimerism also stores
    /// the reference pair in CombinedStat.
    /// </summary>
    internal void InitInformative(
      string referenceCombinedStat,
      InformativeFor informativeFor,
      bool flag1,
      bool flag2,
      float markerCorrectionValue,
      MarkerType markerType,
      int markerIndex)
    {
      this.InformativeFor = informativeFor;
      this.SetIsUsed(markerType);
      this.IsInformative = true;
      this.MarkerType = markerType;
      this.MarkerIndex = markerIndex;
      this.Chimerism = this.InitChimerism(referenceCombinedStat, markerCorrectionValue);
    }

    private void SetIsUsed(MarkerType markerType)
    {
        // Identity markers stay informative but are excluded from use.
        if (markerType != MarkerType.Identity)
        {
            this.IsUsed = true;
            return;
        }
        this.IsUsed = false;
    }

        public float InitChimerism(string ReferenceCombinedStat, float markerCorrectionValue)
    {
      // Returns -1 when the stat pair matches no case below, and NaN when CLEAN_HITS is zero;
      // callers can tell -1 apart from a real 0 because the sentinel is returned before clamping.
      float altPercent = 100f * float.Parse(this.ALT_HITS) / (float) this.CLEAN_HITS;
      float altHits = float.Parse(this.ALT_HITS);
      float refHits = float.Parse(this.REF_HITS);
      float chimerism = -1f;
      // Stored before any early return, so CombinedStat is set even when the result is NaN or -1.
      this.CombinedStat = ReferenceCombinedStat;
      // The parses above run before this check, so ALT_HITS and REF_HITS must parse even when
      // CLEAN_HITS is zero.
      if (this.CLEAN_HITS == 0.0)
        return float.NaN;
      // Opposite homozygous pairs use the raw alternate percentage or 100 minus it. Mixed pairs
      // correct the hits with c, the markerCorrectionValue: altHits plus altHits times (1-c)/c
      // equals altHits divided by c. With c = 0.5, 500 alternate hits and 2000 clean hits, that
      // gives 50. The ref-based cases likewise reduce to refHits divided by (1-c).
      if (ReferenceCombinedStat == "-/-%+/+")
        chimerism = altPercent;
      else if (ReferenceCombinedStat == "+/+%-/-")
        chimerism = 100f - altPercent;
      else if (ReferenceCombinedStat == "+/-%+/+")
        chimerism = (altHits + altHits * ((1f - markerCorrectionValue) / markerCorrectionValue)) / this.CLEAN_HITS * 100f;
      else if (ReferenceCombinedStat == "+/-%-/-")
        chimerism = (refHits + markerCorrectionValue * refHits / (1f - markerCorrectionValue)) / this.CLEAN_HITS * 100f;
      else if (ReferenceCombinedStat == "+/+%+/-")
        chimerism = (1f - (altHits + altHits * ((1f - markerCorrectionValue) / markerCorrectionValue)) / this.CLEAN_HITS) * 100f;
      else if (ReferenceCombinedStat == "-/-%+/-")
        chimerism = (1f - (refHits + markerCorrectionValue * refHits / (1f - markerCorrectionValue)) / this.CLEAN_HITS) * 100f;
      if ((double) chimerism == -1.0)
        return chimerism;
      // Clamping keeps real results inside 0 to 100, so a corrected 104 becomes 100 and -3 becomes
      // 0.
      if ((double) chimerism < 0.0)
        return 0f;
      if ((double) chimerism > 100.0)
        return 100f;
      return chimerism;
    }
  }
}
