/*
 * Describes a file offered for download: whether it is available, its version text and its
 * location, all serializable through data and configuration contracts.
 */
using System;
using System.Runtime.Serialization;
using System.IO;

using Alvotor.Utilities;
using Alvotor.Utilities.ConfigurationSerializer;


namespace EltaTo.FENVOZO.Common
{
	[DataContract(Name = "DownloadableFile", Namespace = FENVOZOConstants.NAMESPACE)]
	[RobustConfigurationContract(Name = "DownloadableFile", Namespace = FENVOZOConstants.NAMESPACE)]
	public class DownloadableFile
	{

		private bool _available = false;
		[DataMember]
		[RobustConfigurationMember]
		public bool Available
		{
			get { return _available; }
			set { _available = value; }
		}

		private string _version = "";
		[DataMember]
		[RobustConfigurationMember]
		public string Version
		{
			// A null version is replaced by an empty string on first read and stored back, so
			// readers never see null.
			get { if (_version == null) _version = ""; return _version; }
			set { _version = value; }
		}


		private FileInfo _location;
		[DataMember]
		[RobustConfigurationMember]
		public FileInfo Location
		{
			get { return _location; }
			set { _location = value; }
		}

		public DownloadableFile()
		{
		}

	}
}
