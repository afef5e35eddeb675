namespace ZALMERA.Model
{
    /// <summary>
    /// Defines the <see cref="IndividualInformationChimPlus" />
    /// </summary>
	[System.Xml.Serialization.XmlType(TypeName = "IndividualInformation")]
	public class IndividualInformationChimPlus
	{
		/// <summary>
		/// Defines the infoFor
		/// </summary>
		private string infoFor;

		/// <summary>
		/// Defines the id
		/// </summary>
		private string id;

		/// <summary>
		/// Defines the name
		/// </summary>
		private string name;

		/// <summary>
		/// Defines the dnaSource
		/// </summary>
		private string dnaSource;

		/// <summary>
		/// Defines the moreInfo
		/// </summary>
		private string moreInfo;

		/// <summary>
		/// Defines the related
		/// </summary>
		private string related;

		/// <summary>
		/// Defines the sampleName
		/// </summary>
		private string sampleName;

		/// <summary>
		/// Defines the transplantationDate
		/// </summary>
		private string transplantationDate;

		/// <summary>
		/// Defines the transplantationType
		/// </summary>
		private string transplantationType;

		/// <summary>
		/// Defines the numberOfInformativeMarkers
		/// </summary>
		private string numberOfInformativeMarkers;

		/// <summary>
		/// Defines the numberOfAvailableInformativeMarkers
		/// </summary>
		private string numberOfAvailableInformativeMarkers;

		/// <summary>
		/// Gets or sets which individual the person is informative for (recipient, donor1, donor2,...)
		/// </summary>
		public string InfoFor { get { return infoFor; } set{ infoFor=value;} }

		/// <summary>
		/// Gets or sets the subject ID
		/// </summary>
		public string Id { get { return id;} set{ id=value;}}

		/// <summary>
		/// Gets or sets the name of the person
		/// </summary>
		public string Name { get { return name;} set{ name=value;}}

		/// <summary>
		/// Gets or sets the DNA source of the person's DNA sample (e.g. bone marrow, blood... etc.)
		/// </summary>
		public string DNASource { get { return dnaSource;} set{ dnaSource=value;}}

		/// <summary>
		/// Gets or sets other info regarding the person (birthday, etc..)
		/// </summary>
		public string MoreInfo { get { return moreInfo;} set{ moreInfo=value;}}

		/// <summary>
		/// Gets or sets for who this person is related to
		/// </summary>
		public string Related { get { return related;} set{ related=value;}}

		/// <summary>
		/// Gets or sets the sample name
		/// </summary>
		public string SampleName { get { return sampleName; } set { sampleName = value; } }

		/// <summary>
		/// Gets or sets the date in which the person had their transplant done
		/// </summary>
		public string TransplantationDate { get { return transplantationDate; } set { transplantationDate = value; } }

		/// <summary>
		/// Gets or sets the type of transplant that this person had
		/// </summary>
		public string TransplantationType { get { return transplantationType;} set{ transplantationType=value;}}

		/// <summary>
		/// Gets or sets the whole number of microsatellites informative for this person
		/// </summary>
		public string NumberOfInformativeMarkers { get { return numberOfInformativeMarkers; } set { numberOfInformativeMarkers = value; } }

		/// <summary>
		/// Gets or sets the whole number of microsatellites among the informative ones that where available
		/// </summary>
		public string NumberOfAvailableInformativeMarkers { get { return numberOfAvailableInformativeMarkers; } set { numberOfAvailableInformativeMarkers = value; } }

	}
}
