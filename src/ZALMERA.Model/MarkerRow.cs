/*
 * Describes one marker row: its ID, chromosome, and recipient and two donor strings, an
 * informativity flag with an InformativeFor category, and a collection of MarkerCell objects.
 * Every member is a plain get/set property. IsInformative and InformativeFor are set
 * independently, and Cells stays null until assigned.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using ZALMERA.Common;

namespace ZALMERA.Model;

public class MarkerRow
{
    /// <summary>
    /// Adding or removing cells raises CollectionChanged for listeners, but replacing the whole
    /// collection through Cells raises nothing.
    /// </summary>
    private ObservableCollection<MarkerCell> cells;
    private string markerID;
    private string chromosome;
    private string recipient;
    private string donor;
    private string donor2;
    private bool isInformative;
    private InformativeFor informativeFor;

    public ObservableCollection<MarkerCell> Cells
    {
        get { return cells; }
        set { cells = value; }
    }

    public string MarkerID
    {
        get { return markerID; }
        set { markerID = value; }
    }

    public string Chromosome
    {
        get { return chromosome; }
        set { chromosome = value; }
    }

    public string Recipient
    {
        get { return recipient; }
        set { recipient = value; }
    }

    public string Donor
    {
        get { return donor; }
        set { donor = value; }
    }

    public string Donor2
    {
        get { return donor2; }
        set { donor2 = value; }
    }

    public bool IsInformative
    {
        get { return isInformative; }
        set { isInformative = value; }
    }

    public InformativeFor InformativeFor
    {
        get { return informativeFor; }
        set { informativeFor = value; }
    }
}
