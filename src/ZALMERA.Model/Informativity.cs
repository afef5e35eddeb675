/*
 * Holds the informativity result for one marker: its ID, a flag and an InformativeFor category,
 * plus separate string statistics for the recipient, two donors and their combination. Every
 * member is a plain get/set property with no validation.
 */
namespace ZALMERA.Model;

public class Informativity
{
    private string markerID;
    private bool isInformative;
    private string combinedStat;
    private InformativeFor informativeFor;
    private string recipientStat;
    private string donor1Stat;
    private string donor2Stat;

    public string MarkerID
    {
        get { return markerID; }
        set { markerID = value; }
    }

    public bool IsInformative
    {
        get { return isInformative; }
        set { isInformative = value; }
    }

    public string CombinedStat
    {
        get { return combinedStat; }
        set { combinedStat = value; }
    }

    public InformativeFor InformativeFor
    {
        get { return informativeFor; }
        set { informativeFor = value; }
    }

    public string RecipientStat
    {
        get { return recipientStat; }
        set { recipientStat = value; }
    }

    public string Donor1Stat
    {
        get { return donor1Stat; }
        set { donor1Stat = value; }
    }

    public string Donor2Stat
    {
        get { return donor2Stat; }
        set { donor2Stat = value; }
    }

    /// <summary>
    /// A new instance starts as not informative, with InformativeFor set to Uninformative, so flag
    /// and category agree until a caller sets either. The string fields stay null.
    /// </summary>
    public Informativity()
    {
        this.InformativeFor = InformativeFor.Uninformative;
        IsInformative = false;
    }
}
