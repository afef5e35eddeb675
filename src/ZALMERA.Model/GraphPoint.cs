namespace ZALMERA.Model
{
    /// <summary>
    /// Defines the <see cref="GraphPoint" /> class
    /// </summary>
    public class GraphPoint
    {
        #region Properties

        /// <summary>
        /// Defines the title and descriptor of the graph (e.g. 2 markers mismatch = ).
        /// </summary>
        private string title;

        /// <summary>
        /// Defines the value on the Y axis
        /// </summary>
        private float yValue;

        /// <summary>
        /// Defines the value on the X axis
        /// </summary>
        private double xValue;
        /// <summary>
        /// Title is the label shown with the point, for example a count of mismatched markers.
        /// </summary>
        public string Title
        {   
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Y is kept as a float while X is a double, so the two axes do not share precision.
        /// </summary>
        public float YValue
        {
            get { return yValue; }
            set {  yValue = value; }
        }

        public double XValue
        {
            get { return xValue; }
            set {  xValue = value; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphPoint"/> class.
        /// </summary>
        /// <param name="title">The title<see cref="string"/></param>
        /// <param name="yValue">The yValue<see cref="float"/></param>
        /// <param name="xValue">The xValue<see cref="float"/></param>
        public GraphPoint(string title, float yValue, float xValue) {
            // The constructor takes X as a float, which is widened to the double field without
            // loss.
            XValue = xValue;
            YValue = yValue;
            Title = title;

        }




    }
}
