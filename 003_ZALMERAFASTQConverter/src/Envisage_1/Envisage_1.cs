using ZALMERA.FASTQConverter.Handler.AcceptHandlers;
using ZALMERA.FASTQConverter.Handler.DiscardHandlers;
using ZALMERA.FASTQConverter.Model;
using ZALMERA.FASTQConverter.Util;
using ZALMERA.Model;

namespace ZALMERA.FASTQConverter.Envisage_1
{
    /// <summary>
    /// Pipeline that exposes a ConversionResultsType1 tally to callers.
    /// </summary>
    public class Envisage_1: PipelineBase, IPipeline
    {
        private ConversionResultsType1 result = new ConversionResultsType1();
        
        /// <summary>
        /// The kit argument is accepted but not stored or used.
        /// </summary>
        public Envisage_1(KitObject kit) { }
        
        /// <summary>
        /// `new` hides the base member, so calls made through a PipelineBase reference do not reach
        /// this method.
        /// </summary>
        public new IConversionResults GetConversionResults()
        {
            return result;
        }
    }
}
