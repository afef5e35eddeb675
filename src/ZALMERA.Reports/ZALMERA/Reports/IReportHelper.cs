/*
 * Declares a contract for any object that supplies a DevExpress XtraReport on request.
 */
using DevExpress.XtraReports.UI;

namespace ZALMERA.Reports
{
    public interface IReportHelper
    {
        XtraReport GetReport();
    }
}
