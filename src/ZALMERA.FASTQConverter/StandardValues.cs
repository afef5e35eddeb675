/*
 * Holds fixed float limits for read and GAPDH alignment on the amplicon as compile-time constants
 * in a nested class.
 */
namespace ZALMERA.FASTQConverter
{
    public class StandardValues
    {
        public StandardValues()
        {

        }

        public class FloatValues
        {
            public const float readAlignmentOnAmpliconMinValue = 0.3f;
            public const float GAPDHAlignmentOnAmpliconMaxValue = 0.1f;



            public FloatValues()
            {

            }


        }
    }
}
