/*
 * Recipient type that adds no members beyond PersonChimPlus.
 */
namespace ZALMERA.Model.ModelChimPlus
{
    public class RecipientChimPlus : PersonChimPlus
    {
        public RecipientChimPlus() : base()
        {

        }

    }
}
