/*
 * Holds one timepoint export for XML serialization: project, screening profile and timepoint
 * details, plus sample summaries, each becoming a child element.
 */
using ZALMERA.Common;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALMERA.Model;

/// <summary>
/// XmlSerializer names the root element TimepointExport instead of the class name.
/// </summary>
[XmlRoot("TimepointExport")]
public class TimepointDataSourceChimPlus
{
    public GeneralProjectInfo GeneralProjectInfo { get; set; }
    public ScreeningProfileInfoChimPlus ScreeningProfileInfo { get; set; }
    public GeneralTimepointInfoChimPlus GeneralTimepointInfo { get; set; }
    public List<SampleSummaryChimPlus> SampleSummaries { get; set; }
}
