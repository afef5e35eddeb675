// Stand-in for DevExpress reporting (DevExpress.XtraPrinting.Drawing.ImageSource): a picture's
// encoded data as read from a resource, kept as it is; it is never decoded or drawn.
namespace DevExpress.XtraPrinting.Drawing
{
    public class ImageSource
    {
        public ImageSource(string kind, string data)
        {
            Kind = kind;
            Data = data;
        }

        public string Kind { get; }

        public string Data { get; }
    }
}
