/*
 * Holds one person's record as eight get/set properties, each reading and writing its own private
 * field with no checks or conversion, so values are stored exactly as assigned.
 */
using System;

namespace ZALMERA.Model.ModelV3;

public class SerializablePersonV3
{
    private string _type;                 // Type
    private string _id;                   // ID
    private string _fullName;             // FullName
    private string _moreInfo;             // MoreInfo
    private string _dnaSource;            // DNA_Source
    private DateTime _transplantationDate;// Transplantation_Date
    private string _transplantationType;  // Transplantation_Type
    private int _numberOfInformativeMarker;   // No_Of_Informative_Marker

    public string Type { get => _type; set => _type = value; }
    public string ID { get => _id; set => _id = value; }
    public string Full_Name { get => _fullName; set => _fullName = value; }
    public string More_Info { get => _moreInfo; set => _moreInfo = value; }
    public string DNA_Source { get => _dnaSource; set => _dnaSource = value; }
    /// <summary>
    /// DateTime is a value type, so this is never null; an instance never given a date holds
    /// DateTime.MinValue.
    /// </summary>
    public DateTime Transplantation_Date { get => _transplantationDate; set => _transplantationDate = value; }
    public string Transplantation_Type { get => _transplantationType; set => _transplantationType = value; }
    /// <summary>
    /// Zero or negative counts are kept as given; nothing here limits the range.
    /// </summary>
    public int No_Of_Informative_Marker { get => _numberOfInformativeMarker; set => _numberOfInformativeMarker = value; }
}
