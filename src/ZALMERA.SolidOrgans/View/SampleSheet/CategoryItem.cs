/*
 * Pairs a category id with a selection flag; both values can be set freely.
 */
namespace ZALMERA.SolidOrgans.View.SampleSheet
{
    public class CategoryItem
    {
        public string CategoryId { get; set; }
        public bool IsSelected { get; set; }
    }
}
