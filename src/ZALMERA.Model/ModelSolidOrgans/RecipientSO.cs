/*
 * Recipient subject that adds nothing to the inherited Subject properties.
 */
using ZALMERA.Model.OtherModels;

namespace ZALMERA.Model.ModelSolidOrgans
{
    public class RecipientSO : Subject
    {
        public RecipientSO()
            : base()
        {
        }
    }
}
