/*
 * Enumerates the three timepoint selection states: dual donor, single donor, none.
 */
namespace ZALMERA.Model.ModelV3;

public enum TimepointSelectionStates
{
    /// <summary>
    /// First member is value 0, so an unassigned field defaults to DualDonor, not None.
    /// </summary>
    DualDonor,
    SingleDonor,
    None
}
