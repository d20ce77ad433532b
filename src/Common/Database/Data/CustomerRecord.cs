using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace EltaTo.FENVOZO.Common.Database.Data
{
    /// <summary>
    /// The data contract for a customer (end user) record.
    /// </summary>
    [DataContract( Name = "CustomerRecord", Namespace = "http://www.alvotor.com/ams/2012" )]
    public class CustomerRecord : UserRecord
    {
        #region Data members with private variables
        // Use local variables for setter operations. Many Config file classes run their setter
        // operations on their own data, leading to transient states of their internal data
        // that will cause an exception if the transient state is not allowed by the setter.

        private string _email = "";
        /// <summary>
        /// A new record is neither active nor verified until these are set.
        /// </summary>
        private bool _active = false;
        private bool _verified = false;

        private string _namePrefix = "";
        private string _nameFirst = "";
        private string _nameLast = "";
        private string _nameSuffix = "";

        private string _address1 = "";
        private string _address2 = "";
        private string _city = "";
        private string _state = "";
        private string _zip = "";
        private string _country = "";

        private string _notes = "";

        /// <summary>
        /// Maps a lowercase service id to its expiry. An entry counts as live while its expiry is
        /// at or after _serviceDTS.
        /// </summary>
        private Dictionary<string, DateTime> _services = new Dictionary<string, DateTime>();
        /// <summary>
        /// The reference instant for all service checks, taken in local time when the record is
        /// built. Checks compare against this value, not the clock at the time of the call.
        /// </summary>
        private DateTime _serviceDTS = DateTime.Now;
        #endregion
        
        #region Public required constructor
        /// <summary>
        /// Creates a customer record with all members initialized with their
        /// default values.
        /// </summary>
        public CustomerRecord()
        {
        }
        #endregion

        #region Public dislpay name accessor
        /// <summary>
        /// The display read-only name changes based on what name data items are set.
        /// </summary>
        public string NameDisplay
        {
            get
            {
                // Prefix "Dr", first "", last "Lee", suffix "Jr" gives "Dr Lee Jr". Prefix "Dr",
                // first "Ann", last "" gives "Dr Ann ", and Trim removes the trailing space.
                StringBuilder sb = new StringBuilder();

                if (!string.IsNullOrEmpty(NamePrefix))
                {
                    sb.Append(NamePrefix);
                    sb.Append(" ");
                }

                if (!string.IsNullOrEmpty(NameFirst))
                {
                    sb.Append(NameFirst);
                    sb.Append(" ");
                }

                sb.Append(NameLast);

                if (!string.IsNullOrEmpty(NameSuffix))
                {
                    sb.Append(" ");
                    sb.Append(NameSuffix);
                }

                return sb.ToString().Trim();
            }
        }
        #endregion

        #region Public string representation override
        /// <summary>
        /// Returns an abbreviated string reresentation of the customer record.
        /// </summary>
        /// <returns>A string representation of the customer record.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append( Id );
            sb.Append( " " );
            // NameDisplay is rebuilt on every read, so it is built twice here.
            if ( !string.IsNullOrEmpty( NameDisplay ) )
            {
                sb.Append("\"");
                sb.Append(NameDisplay);
                sb.Append("\" ");
            }

            if ( !Active )
                sb.Append( " NOT active" );

            if ( !Enabled )
                sb.Append( " NOT enabled" );

            if ( !Verified )
                sb.Append( " NOT verified" );

            sb.Append( " (" );
            sb.Append( EMail );
            sb.Append( ")" );

            return sb.ToString();
        }
        #endregion

        #region Services

        /// <summary>
        /// Service for all entitlements.
        /// </summary>
        public static string SERVICE_ALL = "*";

        /// <summary>
        /// Service for any identification service.
        /// </summary>
        public static string SERVICE_IDENTIFY_ALL = "identify/*";

        /// <summary>
        /// Service for any video identification task.
        /// </summary>
        public static string SERVICE_IDENTIFY_VIDEO_ALL = "identify/video/*";

        /// <summary>
        /// Service for any video identification task (server pipeline).
        /// </summary>
        public static string SERVICE_IDENTIFY_VIDEO_1 = "identify/video/1";

        /// <summary>
        /// Service for any video identification task (server pipeline).
        /// </summary>
        public static string SERVICE_IDENTIFY_VIDEO_2 = "identify/video/2";

        /// <summary>
        /// Service for any video identification task (server pipeline).
        /// </summary>
        public static string SERVICE_IDENTIFY_VIDEO_3 = "identify/video/3";

        /// <summary>
        /// Service to make identification requests.
        /// </summary>
        public static string SERVICE_REQUEST_IDENTIFY = "request/identify";
        #endregion

        #region Service Management
        /// <summary>
        /// Adding an id that already exists overwrites its expiry, which can shorten it as well as
        /// extend it. Null or empty ids are ignored.
        /// </summary>
        public void AddService( string serviceId, DateTime expires )
        {
            if ( string.IsNullOrEmpty( serviceId ) )
                return;

            string key = serviceId.ToLower();

            lock ( _services )
            {
                if ( _services.ContainsKey( key ) )
                    _services[ key ] = expires;
                else
                    _services.Add( key, expires );
            }
        }

        /// <summary>
        /// Removing an absent id does nothing.
        /// </summary>
        public void RemoveService( string serviceId )
        {
            if ( string.IsNullOrEmpty( serviceId ) )
                return;

            string key = serviceId.ToLower();

            lock ( _services )
            {
                if ( _services.ContainsKey( key ) )
                    _services.Remove( key );
            }
        }

        /// <summary>
        /// Returns false for an unknown id, so "not expired" does not imply the service is held. An
        /// expiry equal to _serviceDTS counts as not expired, consistent with the &lt;= checks
        /// below.
        /// </summary>
        public bool IsServiceExpired( string serviceId )
        {
            if ( string.IsNullOrEmpty( serviceId ) )
                return false;

            string key = serviceId.ToLower();

            lock ( _services )
            {
                if ( _services.ContainsKey( key ) )
                    return _services[ key ] < _serviceDTS;
            }

            return false;
        }

        /// <summary>
        /// Keeps a running maximum in expires, so the latest expiry among all checked keys wins.
        /// The key is looked up as given, without lowercasing; callers pass the lowercase
        /// constants.
        /// </summary>
        private void GetServiceExpiration( string key, ref DateTime expires )
        {
            if ( string.IsNullOrEmpty( key ) )
                return;

            lock ( _services )
            {
                if ( _services.ContainsKey( key ) )
                {
                    if ( expires < _services[ key ] )
                        expires = _services[ key ];
                }
            }
        }

        /// <summary>
        /// Grants the level if the latest expiry among the general keys and the level keys is at or
        /// after _serviceDTS. For example, an "identify/video/1" entry expiring one day after
        /// _serviceDTS satisfies a level 3 request, because level 3 also checks levels 2 and 1.
        /// </summary>
        public bool CanIdentifyVideo( int level )
        {
            // MinValue stands for "nothing found". It fails the final check unless _serviceDTS is
            // also MinValue.
            DateTime highestExpires = DateTime.MinValue;

            // Pick up general services first since these affect all other services.
            GetServiceExpiration( SERVICE_ALL, ref highestExpires );
            GetServiceExpiration( SERVICE_IDENTIFY_ALL, ref highestExpires );
            GetServiceExpiration( SERVICE_IDENTIFY_VIDEO_ALL, ref highestExpires );

            switch ( level )
            {
                case 2:
                    GetServiceExpiration( SERVICE_IDENTIFY_VIDEO_2, ref highestExpires );
                    GetServiceExpiration( SERVICE_IDENTIFY_VIDEO_1, ref highestExpires );
                    break;

                case 3:
                    GetServiceExpiration( SERVICE_IDENTIFY_VIDEO_3, ref highestExpires );
                    GetServiceExpiration( SERVICE_IDENTIFY_VIDEO_2, ref highestExpires );
                    GetServiceExpiration( SERVICE_IDENTIFY_VIDEO_1, ref highestExpires );
                    break;

                // Any other level, including 0, 1 and negative values, checks only
                // "identify/video/1".
                default:
                    GetServiceExpiration( SERVICE_IDENTIFY_VIDEO_1, ref highestExpires );
                    break;
            }

            if ( _serviceDTS <= highestExpires )
                return true;

            return false;
        }

        public bool CanMakeIdentificationRequest()
        {
            // Pick up the general service first since it affects all other services.
            DateTime highestExpires = DateTime.MinValue;
            GetServiceExpiration( SERVICE_ALL, ref highestExpires );
            GetServiceExpiration( SERVICE_REQUEST_IDENTIFY, ref highestExpires );

            if ( _serviceDTS <= highestExpires )
                return true;

            return false;
        }
        #endregion

        #region Data members
        /// <summary>
        /// The customer's email address, which is the customer's identifier.
        /// </summary>
        [DataMember]
        public string EMail
        {
            get { return _email; }
            set
            {
                if ( value != null ) _email = value;
            }
        }

        /// <summary>
        /// Whether the customer's account is active.
        /// </summary>
        [DataMember]
        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
            }
        }

        /// <summary>
        /// Whether the customer's email address has been verified as correct.
        /// </summary>
        [DataMember]
        public bool Verified
        {
            get { return _verified; }
            set
            {
                _verified = value;
            }
        }

        /// <summary>
        /// The honorific to the customer's name written before their first name.
        /// </summary>
        [DataMember]
        public string NamePrefix
        {
            get { return _namePrefix; }
            set
            {
                if ( value != null ) _namePrefix = value;
            }
        }

        /// <summary>
        /// The customer's first name.
        /// </summary>
        [DataMember]
        public string NameFirst
        {
            get { return _nameFirst; }
            set
            {
                if ( value != null ) _nameFirst = value;
            }
        }

        /// <summary>
        /// The customer's last name.
        /// </summary>
        [DataMember]
        public string NameLast
        {
            get { return _nameLast; }
            set
            {
                if ( value != null ) _nameLast = value;
            }
        }

        /// <summary>
        /// The suffix to the customer's name written after their last name.
        /// </summary>
        [DataMember]
        public string NameSuffix
        {
            get { return _nameSuffix; }
            set
            {
                if ( value != null ) _nameSuffix = value;
            }
        }
        
        /// <summary>
        /// The line one of the customer's address.
        /// </summary>
        [DataMember]
        public string Address1
        {
            get { return _address1; }
            set
            {
                if ( value != null ) _address1 = value;
            }
        }

        /// <summary>
        /// The line two of the customer's address.
        /// </summary>
        [DataMember]
        public string Address2
        {
            get { return _address2; }
            set
            {
                if ( value != null ) _address2 = value;
            }
        }

        /// <summary>
        /// The city of the customer's address.
        /// </summary>
        [DataMember]
        public string City
        {
            get { return _city; }
            set
            {
                if ( value != null ) _city = value;
            }
        }

        /// <summary>
        /// The state of the customer's address.
        /// </summary>
        [DataMember]
        public string State
        {
            get { return _state; }
            set
            {
                if ( value != null ) _state = value;
            }
        }

        /// <summary>
        /// The postal code of the customer's address.
        /// </summary>
        [DataMember]
        public string Zip
        {
            get { return _zip; }
            set
            {
                if ( value != null ) _zip = value;
            }
        }

        /// <summary>
        /// The country of the customer's address.
        /// </summary>
        [DataMember]
        public string Country
        {
            get { return _country; }
            set
            {
                if ( value != null ) _country = value;
            }
        }

        /// <summary>
        /// The customer may have subscriptions to a number of services and
        /// each subscription has its own expiration date. These subscriptions accumulate
        /// in this dictionary.
        /// </summary>
        [DataMember]
        public Dictionary<string, DateTime> Services
        {
            get { return _services; }
            set
            {
                // Replacing the dictionary also replaces the lock target, and its keys are used as
                // given, without lowercasing.
                if ( value != null ) _services = value;
            }
        }

        /// <summary>
        /// Date and time that service is determined. The customer can still have
        /// active services but, if this date and time has passed all services lapse.
        /// </summary>
        [DataMember]
        private DateTime ServiceDTS
        {
            // Private, but still marked DataMember, so it travels with the contract.
            get { return _serviceDTS; }
            set
            {
                _serviceDTS = value;
            }
        }

        /// <summary>
        /// optional general notes about the customer account.
        /// </summary>
        [DataMember]
        public string Notes
        {
            get { return _notes; }
            set
            {
                if ( value != null ) _notes = value;
            }
        }
        #endregion
    }
}
