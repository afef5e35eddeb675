/*
 * Resource manager that transforms raw byte-array resources before handing them out. Each stored
 * value is a byte array whose first byte is a flag: 1 marks UTF-8 text, any other value a binary
 * result. Names found in the list built from assemblyResources go through DecodeBytes with the
 * assemblyGUID key, while every other name only has the flag byte dropped by
 * DecodeSpecialCharacters. GetString, GetObject and GetResourceSet all apply this same split, and
 * GetResourceSet hands the decoded values back through a DRReader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Reflection;

namespace GardaVia.SoS.Runtime
{
	public class CRManager : ResourceManager
	{
		// resources that are protected.
		private readonly String assemblyGUID = "720403565";
		/// <summary>
		/// Plus-separated names parsed by GetResourceList; membership in the resulting list selects
		/// the keyed decoding path.
		/// </summary>
		private readonly String assemblyResources = "AppName+ApplicationEditionId+ApplicationEditionName+ApplicationName+ApplicationVersion+ArchivedConfigFileName+Auth0ClientId+Auth0Domain+Auth0Enabled+Auth0LoopbackPort+BackupFolderName+ConfigFileName+ConfigFolderName+ConvertMultiThread+Culture+DataFolderName+DefaultConfigurationFile+DefaultExtension+FASTQConverterVersion+GuideURL+HistoryFileName+HybridAuthRuntimeLoginTimeoutSeconds+HybridAuthRuntimeSessionHeartbeatSeconds+HybridAuthRuntimeSessionIdleMinutes+KitFileName+KitsFolderName+LicenseURL+LogFileName+LogFolderName+NumberOfMarkers+PipelineName+ProductId+ResourceManager+UsedKit+UsedKitForReport+AppName+ApplicationEditionId+ApplicationEditionName+ApplicationName+ApplicationVersion+ArchivedConfigFileName+Auth0ClientId+Auth0Domain+Auth0Enabled+Auth0LoopbackPort+BackupFolderName+ConfigFileName+ConfigFolderName+ConvertMultiThread+Culture+DataFolderName+DefaultConfigurationFile+DefaultExtension+FASTQConverterVersion+GuideURL+HistoryFileName+HybridAuthRuntimeLoginTimeoutSeconds+HybridAuthRuntimeSessionHeartbeatSeconds+HybridAuthRuntimeSessionIdleMinutes+KitFileName+KitsFolderName+LicenseURL+LogFileName+LogFolderName+NumberOfMarkers+PipelineName+ProductId+ResourceManager+UsedKit+UsedKitForReport";

		/// <summary>
		/// Filled in by every constructor before any lookup, because all getters call Contains on
		/// it.
		/// </summary>
		private List<String> obfuscatedResourceList;

		public CRManager(String baseName, Assembly assembly) : base(baseName, assembly)
		{
			this.obfuscatedResourceList = this.GetResourceList();
		}

		public CRManager(Type typename) : base(typename)
		{
			this.obfuscatedResourceList = this.GetResourceList();
		}

		public CRManager() : base()
		{
			this.obfuscatedResourceList = this.GetResourceList();
		}

		public CRManager(String baseName, Assembly assembly, Type typename) : base(baseName, assembly, typename)
		{
			this.obfuscatedResourceList = this.GetResourceList();
		}

		/// <summary>
		/// String lookups do not test the flag byte; both branches always turn the decoded bytes
		/// into UTF-8 text.
		/// </summary>
		public override String GetString(String name)
		{
			if (obfuscatedResourceList.Contains(name))
			{
				// The as-cast yields null for a resource that is not a byte array, and the
				// decoders index into it, so every resource read here must be stored as bytes.
				Byte []name_bytes = base.GetObject(name) as byte[];
				return Encoding.UTF8.GetString(DecodeBytes(name_bytes, assemblyGUID));
			}
			else
			{
				var unencoded_name_bytes = base.GetObject(name);
				object decoded_name = this.DecodeSpecialCharacters(unencoded_name_bytes as byte[]);
				return Encoding.UTF8.GetString(decoded_name as byte[]);
			}
		}

		public override Object GetObject(String name)
		{
			if (obfuscatedResourceList.Contains(name))
			{
				Byte []name_bytes = base.GetObject(name) as byte[];
				object decoded_name = DecodeBytes(name_bytes, assemblyGUID);
				// DecodeBytes starts at index 1 and works in place, so index 0 still holds the
				// stored flag when it is read here.
				if (name_bytes[0] != 1)
				{
					return decoded_name;
				}
				return Encoding.UTF8.GetString(decoded_name as byte[]);
			}
			else
			{
				byte[] unencoded_object = base.GetObject(name) as byte[];
				object decoded_object = this.DecodeSpecialCharacters(unencoded_object);
				if (unencoded_object[0] != 1)
				{
					return decoded_object;
				}
				return Encoding.UTF8.GetString(decoded_object as byte[]);
			}
		}

		/// <summary>
		/// Same split as GetString(name), but the raw bytes are resolved through the given culture.
		/// </summary>
		public override String GetString(String name, CultureInfo culture)
		{
			if (obfuscatedResourceList.Contains(name))
			{
				Byte []name_bytes = base.GetObject(name, culture) as byte[];
				return Encoding.UTF8.GetString(DecodeBytes(name_bytes, assemblyGUID));
			}
			else
			{
				var unencoded_name_bytes = base.GetObject(name, culture);
				object decoded_name = this.DecodeSpecialCharacters(unencoded_name_bytes as byte[]);
				return Encoding.UTF8.GetString(decoded_name as byte[]);
			}
		}

		public override Object GetObject(String name, CultureInfo culture)
		{
			if (obfuscatedResourceList.Contains(name))
			{
				Byte []name_bytes = base.GetObject(name, culture) as byte[];
				object decoded_name = DecodeBytes(name_bytes, assemblyGUID);
				if (name_bytes[0] != 1)
				{
					return decoded_name;
				}
				return Encoding.UTF8.GetString(decoded_name as byte[]);
			}
			else
			{
				byte[] unencoded_object = base.GetObject(name, culture) as byte[];
				object decoded_object = this.DecodeSpecialCharacters(unencoded_object);
				if (unencoded_object[0] != 1)
				{
					return decoded_object;
				}
				return Encoding.UTF8.GetString(decoded_object as byte[]);
			}
		}

		/// <summary>
		/// Rebuilds the whole set: each entry is decoded the same way GetObject does it and stored
		/// in a new dictionary, which is wrapped in a DRReader so the returned ResourceSet yields
		/// decoded values.
		/// </summary>
		public override ResourceSet GetResourceSet(CultureInfo culture, bool createIfNotExists, bool tryParents)
		{
			Dictionary<string, object> newResources = new Dictionary<string, object>();
			ResourceSet resourceSet = base.GetResourceSet(culture, createIfNotExists, tryParents);
			IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
			while (enumerator.MoveNext())
			{
				var entry = (DictionaryEntry)enumerator.Current;
				var value = entry.Value as byte[];
				if (obfuscatedResourceList.Contains(entry.Key.ToString()))
				{
					var decodedGuid = DecodeBytes(value, assemblyGUID);
					if (value[0] != 1)
					{
						newResources.Add((string)entry.Key, decodedGuid);
					}
					else
					{
						newResources.Add((string)entry.Key, Encoding.UTF8.GetString(decodedGuid as byte[]));
					}
				}
				else
				{
					// it could be a string (not obfucsated) or a resource object (e.g. Text icon)
					var unencodedValue = this.DecodeSpecialCharacters(value);
					if (value[0] == 1)
					{
						var decodedValue = Encoding.UTF8.GetString(unencodedValue as byte[]);
						newResources.Add((string)entry.Key, decodedValue);
					}
					else
					{
						newResources.Add((string)entry.Key, unencodedValue);
					}
				}
			}

			return new ResourceSet(new DRReader(newResources));
		}

		/// <summary>
		/// Works in place on the passed array and leaves index 0 alone. Step one XORs each later
		/// byte with a long counter that starts at the parsed id and rises by one per byte; the
		/// byte cast keeps only the low 8 bits.
		/// </summary>
		private Byte[] DecodeBytes(Byte [] bytes, String id)
		{
			var num = long.Parse(id);
			var len = bytes.Length;
			var idx = 1;
			while (idx < len)
			{
				bytes[idx] = (byte)(bytes[idx] ^ num++);
				idx = (idx + 1);
			}

			idx = 1;
			// Step two swaps neighbouring bytes (1,2), (3,4) and so on; with an even length the
			// last byte has no partner and stays put.
			while (idx + 1 < len)
			{
				var byte1 = bytes[idx];
				var byte2 = bytes[idx + 1];
				bytes[idx] = byte2;
				bytes[idx + 1] = byte1;
				idx = idx + 2;
			}

			// Step three keeps the bytes at odd indices 1, 3, 5…, and len / 2 equals their count.
			// For a 5-byte input the pairs (1,2) and (3,4) swap, count is 2, and the result holds
			// the XORed bytes first stored at indices 2 and 4, without the flag byte.
			int count = len / 2;
			var ret = new byte[count];

			idx = 1;
			int i = 0;
			while (idx < len)
			{
			    ret[i] = bytes[idx];
				idx = idx + 2;
				++i;
			}
			return ret;
		}

		/// <summary>
		/// Returns a copy without the leading flag byte, so 4 bytes in give bytes 1 to 3 out; a
		/// zero-length input makes the new array length negative, which throws.
		/// </summary>
		private byte[] DecodeSpecialCharacters(byte[] encoded_bytes)
		{
			var decoded_bytes = new byte[encoded_bytes.Length - 1];
			var j = 0;

			while (j < decoded_bytes.Length)
			{
				decoded_bytes[j] = encoded_bytes[j + 1];
				++j;
			}

			return decoded_bytes;
		}
		/// <summary>
		/// Splits assemblyResources on '+' and copies each piece into a new list in order, keeping
		/// any repeated names.
		/// </summary>
		private List<String> GetResourceList()
		{
			char SPLIT_CHAR = '+';

			String[] resources = assemblyResources.Split(SPLIT_CHAR);

			var resourceList = new List<String>();

			int i = 0;
			while (i < resources.Length)
			{
				resourceList.Add(resources[i]);
				++i;
			}

			return resourceList;
		}
	}
}
