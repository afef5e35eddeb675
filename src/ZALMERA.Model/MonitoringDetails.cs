/*
 * Holds the row and cell data for a monitoring-details grid, with no logic of its own. A header
 * row carries TimepointHeader cells, and each marker row carries TimepointRow cells. Both row
 * types share the same marker description: ID, chromosome, recipient and two donor status strings,
 * an informative flag and an InformativeFor value. Nothing in these classes checks that header and
 * marker rows line up, so callers must keep their Cells in matching order.
 */
namespace ZALMERA.Model;

/// <summary>
/// Describes the header line of the grid. Its string properties start as null, and IsInformative
/// starts false until a caller sets it.
/// </summary>
public class MonitoringDetailsHeaderRow
{
    /// <summary>
    /// The field keyword is the property's automatic backing field, so the getter and setter store
    /// values unchecked. A null assigned here replaces the constructor's empty collection.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<TimepointHeader> Cells
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string MarkerID
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string Chromosome
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string RecipientStat
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string Donor1Stat
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string Donor2Stat
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public bool IsInformative
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public InformativeFor InformativeFor
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    /// <summary>
    /// Starting with an empty collection lets callers add timepoints at once without a null check.
    /// </summary>
    public MonitoringDetailsHeaderRow()
    {
        Cells = new System.Collections.ObjectModel.ObservableCollection<TimepointHeader>();
    }
}

/// <summary>
/// Has the same marker properties as the header row but holds one TimepointRow per timepoint. None
/// of these classes implements property-change notification, so only additions and removals inside
/// Cells are observable.
/// </summary>
public class MonitoringDetailsMarkerRow
{
    public System.Collections.ObjectModel.ObservableCollection<TimepointRow> Cells
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string MarkerID
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string Chromosome
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string RecipientStat
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string Donor1Stat
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string Donor2Stat
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public bool IsInformative
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public InformativeFor InformativeFor
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public MonitoringDetailsMarkerRow()
    {
        Cells = new System.Collections.ObjectModel.ObservableCollection<TimepointRow>();
    }
}

/// <summary>
/// Pairs a monitoring marker with the display text shown for it in one grid cell. Both properties
/// start as null.
/// </summary>
public class TimepointCell
{
    public MonitoringSampleMarkerV3 MonitoringMarker
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public string Content
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }
}

/// <summary>
/// Names one timepoint column and lists the cell types shown beneath it.
/// </summary>
public class TimepointHeader
{
    public string TimepointName
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    public System.Collections.ObjectModel.ObservableCollection<TimepointHeaderCell> CellTypes
    {
        get
        {
            return field;
        }

        set
        {
            field = value;
        }
    }

    /// <summary>
    /// CellTypes is created empty so a new header can be filled directly, much as the row
    /// constructors do.
    /// </summary>
    public TimepointHeader()
    {
        CellTypes = new System.Collections.ObjectModel.ObservableCollection<TimepointHeaderCell>();
    }
}
