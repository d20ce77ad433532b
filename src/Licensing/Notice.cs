using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.Licensing
{
	/// <summary>
	/// Serializable notice tied to a software serial number. ToString yields only the message text.
	/// </summary>
	[DataContract(Name = "Notice", Namespace = "http://www.alvotor.com/draderex/2012")]
	public class Notice : BaseRecordCE
	{
		// ======================================================================
		// Fields
		// ======================================================================
		#region Fields
		private long _id;
		/// <summary>
		/// Defaults to the local time of construction when the object is built through the
		/// constructor.
		/// </summary>
		private DateTime _expires = DateTime.Now;
		private string _swSerialNo = "";
		private string _message = "";
		#endregion


		// ======================================================================
		// Properties
		// ======================================================================
		#region Properties
		[DataMember]
		public long Id
		{
			set { _id = value; }
			get { return _id; }
		}
		[DataMember]
		public DateTime Expires
		{
			set { _expires = value; }
			get { return _expires; }
		}
		[DataMember]
		public string SwSerialNo
		{
			// A null assignment is ignored, so this setter never makes the value null.
			set
			{
				if (value != null)
				{ _swSerialNo = value; }
			}
			get
			{ return _swSerialNo; }
		}
		[DataMember]
		public string Message
		{
			// Same null rule as SwSerialNo.
			set
			{
				if (value != null)
				{ _message = value; }
			}
			get
			{ return _message; }
		}
		#endregion


		// ======================================================================
		// Instanciation
		// ======================================================================
		#region Instanciation
		public Notice()
		{
			// REMEMBER: Within this constructor is not the right place to initialize Fields.
			// This constructor is NOT called by the DataContractSerializer.
			// At that time, the private (not backing-field) Fields will initialized DEFAULT.
			// Instead, use the private (not backing-field) Fields or the Public Properties within this Constructor.
			// Use a method annotated with attribute OnDeserializing for custom initialization.
		}
		#endregion


		// ======================================================================
		// Overridden Methods
		// ======================================================================
		#region Overridden Methods
		public override string ToString()
		{
			// Only Message is written. Id, Expires and SwSerialNo are left out.
			StringBuilder sbOut = new StringBuilder();
			sbOut.Append(Message);
			return sbOut.ToString();
		}
		#endregion
	}
}
