// Stand-in for DevExpress reporting (DevExpress.XtraPrinting.BarCode): the symbology a bar code is
// given; no bars are computed.
namespace DevExpress.XtraPrinting.BarCode
{
    public enum Code128Charset
    {
        CharsetAuto
    }

    public abstract class BarCodeGeneratorBase
    {
    }

    public class Code128Generator : BarCodeGeneratorBase
    {
        public Code128Charset CharacterSet { get; set; }
    }
}
