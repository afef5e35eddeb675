/*
 * Marks a person as a recipient, adding nothing to PersonHLALoss.
 */
namespace ZALMERA.Model.ModelHLALoss
{
    public class RecipientHLALoss : PersonHLALoss
    {
        public RecipientHLALoss()
        {
        }
    }
}
