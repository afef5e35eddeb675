/*
 * Holds plain model data. A TimePoint carries a name, tissue, ID and date, plus a list of
 * TissueFile entries, and answers lookups by scanning that list for a matching cellType. The other
 * three classes are simple get/set holders: a named count, a marker type with a ratio and a count,
 * and a pair of informative and not-informative counts. None of them validates or computes
 * anything.
 */
using System.Collections.Generic;
using ZALMERA.Common;

namespace ZALMERA.Model;

public class TimePoint : CommonBase
{
	private string timePointName1;

	private string timePointTissue1;

	private int timePointID1;

	private string timePointDate1;

	public string timePointName
	{
		get { return timePointName1; }
		set
		{
			timePointName1 = value;
		}
	}

	public string timePointTissue
	{
		get { return timePointTissue1; }
		set
		{
			timePointTissue1 = value;
		}
	}

	public int timePointID
	{
		get { return timePointID1; }
		set
		{
			timePointID1 = value;
		}
	}

	public string timePointDate
	{
		get { return timePointDate1; }
		set
		{
			timePointDate1 = value;
		}
	}

	/// <summary>
	/// The list is public and writable, so files can be added or removed without AddFile; fileCount
	/// just reports its current Count.
	/// </summary>
	public List<TissueFile> files = new List<TissueFile>();
	public int fileCount()
	{
		return files.Count;
	}

	public void AddFile(TissueFile tf)
	{
		files.Add(tf);
	}

	public List<string> listForDG()
	{
		List<string> returnList = new List<string>();
		// Yields one cellType per file in list order, so duplicate or null cell types pass through
		// unchanged.
		foreach(TissueFile tf in this.files) returnList.Add(tf.cellType);
		return returnList;
	}

	// get the percentPatient value for a requested tissueName
	public float GetPercentPatient(string tissueName)
	{
		// The match is exact and case-sensitive; if two files share a cellType, the one added
		// first wins.
		foreach(TissueFile tf in files)
		{
			if(tf.cellType == tissueName) return tf.percentPatient;
		}
		return -1.0f; // didn't find a match
	}

	// get the percentDonor value for a requested tissueName
	public float GetPercentDonor(string tissueName)
	{
		// Uses the same first-match scan as GetPercentPatient, but reads percentDonor instead.
		foreach(TissueFile tf in files)
		{
			if(tf.cellType == tissueName) return tf.percentDonor;
		}
		return -1.0f; // didn't find a match
	}
}

public class DistinctList
{
	private int count1;
	private string name1;

	public int count // count of patients with this marker type
	{
		get { return count1; }
		set
		{
			count1 = value;
		}
	}

	public string name // marker type
	{
		get { return name1; }
		set
		{
			name1 = value;
		}
	}
}

public class InformativeAverage
{
	private string MarkerType1;
	private float receiverRatio1;
	private int count1;

	public string MarkerType
	{
		get { return MarkerType1; }
		set
		{
			MarkerType1 = value;
		}
	}

	public float receiverRatio
	{
		get { return receiverRatio1; }
		set
		{
			receiverRatio1 = value;
		}
	}

	public int count
	{
		get { return count1; }
		set
		{
			count1 = value;
		}
	}
}

public class NoInformative
{
	private int informative1;
	private int notInformative1;

	public int informative
	{
		get { return informative1; }
		set
		{
			informative1 = value;
		}
	}

	public int notInformative
	{
		get { return notInformative1; }
		set
		{
			notInformative1 = value;
		}
	}
}
