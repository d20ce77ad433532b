using System;
using System.Net;
using System.Text;
using System.Runtime.Serialization;

using Alvotor.Utilities;
using Alvotor.Utilities.ConfigurationSerializer;


namespace EltaTo.FENVOZO.Common.Database
{
	[DataContract(Name = "DBConfig", Namespace = FENVOZOConstants.NAMESPACE)]
	[RobustConfigurationContract(Name = "DBConfig", Namespace = FENVOZOConstants.NAMESPACE)]
	public class DBConfig
	{

		private IPAddress _address = IPAddress.Parse("127.0.0.1");
		[DataMember]
		[RobustConfigurationMember]
		public IPAddress Address
		{
			private set { _address = value; }
			get {
				if (_address == null) return IPAddress.Parse("127.0.0.1");
				return _address;
			}
		}

		private int _port = 5432;
		[DataMember]
		[RobustConfigurationMember]
		public int Port
		{
			// Zero or negative ports are ignored, so the field keeps its previous value, which is
			// 5432 when the object is built through a constructor.
			private set { if (value > 0) _port = value; }
			get { return _port; }
		}

		private string _userName = "";
		[DataMember]
		[RobustConfigurationMember]
		public string UserName
		{
			// Non-empty names are trimmed before they are stored; null is stored as is, but the
			// getter returns an empty string for it. Password follows the same rule.
			private set { if (!String.IsNullOrEmpty(value)) _userName = value.Trim(); else _userName = value; }
			get {
				if (String.IsNullOrEmpty(_userName)) return "";
				return _userName;
			}
		}

		private string _password = "";
		[DataMember]
		[RobustConfigurationMember]
		public string Password
		{
			private set { if (!String.IsNullOrEmpty(value)) _password = value.Trim(); else _password = value; }
			get
			{
				if (String.IsNullOrEmpty(_password)) return "";
				return _password;
			}
		}

		private string _database = "";
		[DataMember]
		[RobustConfigurationMember]
		public string Database
		{
			private set { _database = value; }
			get
			{
				if (String.IsNullOrEmpty(_database)) return "";
				return _database;
			}
		}

		private DBConfig()
		{
		}

		public DBConfig(string database, IPAddress address, int tcpPort, string userName, string password)
		{
			this.Database = database;
			this.Address = address;
			this.Port = tcpPort;
			this.UserName = userName;
			this.Password = password;
		}
		public DBConfig(string database, string userName, string password)
		{
			this.Database = database;
			this.UserName = userName;
			this.Password = password;
		}

		public Boolean IsValid()
		{
			if (this.Address == null) return false;
			if (this.Port <= 0) return false;
			if (String.IsNullOrEmpty(this.Database)) return false;
			if (String.IsNullOrEmpty(this.UserName)) return false;
			if (String.IsNullOrEmpty(this.Password)) return false;
			return true;
		}

		public String ConnectionString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("Server=");
			builder.Append(this.Address.ToString());
			builder.Append(";");
			builder.Append("Port=");
			builder.Append(this.Port.ToString());
			builder.Append(";");
			builder.Append("User ID=");
			builder.Append(this.UserName);
			builder.Append(";");
			builder.Append("Password=");
			builder.Append(this.Password);
			builder.Append(";");
			builder.Append("Database=");
			builder.Append(this.Database);
			builder.Append(";");
			return builder.ToString();
		}
	}
}
