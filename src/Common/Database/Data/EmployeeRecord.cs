using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace EltaTo.FENVOZO.Common.Database.Data
{
    /// <summary>
    /// The data contract for an employee record (for both WCF service and database access).
    /// </summary>
    [DataContract(Name = "EmployeeRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class EmployeeRecord : UserRecord
    {
        #region Data members with private variables
        // Use local variables for setter operations. Many Config file classes run their setter
        // operations on their own data, leading to transient states of their internal data
        // that will cause an exception if the transient state is not allowed by the setter.

        private string _name = "";
        /// <summary>
        /// String setters ignore null, so these "" defaults stay in place when a null is assigned
        /// later. They apply when the record is built through the constructor.
        /// </summary>
        private string _email = "";
        /// <summary>
        /// Maps a lowercase permission key to granted (true) or explicitly denied (false). The
        /// presence of a key matters as much as its value, because the Can... getters stop at the
        /// first key they find.
        /// </summary>
        private Dictionary<string, bool> _permissions = new Dictionary<string, bool>();
        /// <summary>
        /// No range is enforced here; any int is accepted and stored as given.
        /// </summary>
        private int _validationLevel;
        private string _notes = "";
        #endregion

        #region Public required constructor
        /// <summary>
        /// Creates an employee record with all fields initialized to the corresponding
        /// member's default values.
        /// </summary>
        public EmployeeRecord()
        {
        }
        #endregion

        #region Public string representation override
        /// <summary>
        /// Returns an abbreviated string reresentation of the employee record.
        /// </summary>
        /// <returns>A string representation of the employee record.</returns>
        public override string ToString( )
        {
            StringBuilder sb = new StringBuilder();
            sb.Append( Id );
            sb.Append( "  " );
            if ( !Enabled )
                sb.Append( " NOT" );
            sb.Append( " enabled" );
            sb.Append( " (" );
            sb.Append( EMail );
            sb.Append( ")" );

            return sb.ToString();
        }
        #endregion

        #region Data members

        /// <summary>
        /// The Employee's full name.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                // Only null is rejected; an empty string is stored.
                if ( value != null ) _name = value;
            }
        }

        /// <summary>
        /// The employee's email address.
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
        /// The permissions assigned to the employee.
        /// </summary>
        [DataMember]
        public Dictionary<string, bool> Permissions
        {
            get { return _permissions; }
            set
            {
                // Assigning replaces the whole dictionary, which also replaces the object the
                // permission methods lock on. Keys from the new dictionary are used exactly as
                // given and are not lowercased. Lookups compare whole strings, so a key in another
                // case will not match the lowercase constants.
                if (value != null) _permissions = value;
            }
        }

        /// <summary>
        /// The validation level of the employee record.
        /// </summary>
        [DataMember]
        public int ValidationLevel
        {
            get { return _validationLevel; }
            set { _validationLevel = value; }
        }

        #region Permission Key Constants

        //                         <resource>/<function>

        //
        // Allow to do everything in system.
        //
        /// <summary>
        /// Permissions key that reflects what the employee may do in the system.
        /// </summary>
        public static string PERMISSION_KEY_ANY_ANY = "*/*";


        //
        // Allows employee to do everything related to employee records.
        //
        /// <summary>
        /// Permissions key that reflects what the employee may do related to other employees.
        /// </summary>
        public static string PERMISSION_KEY_EMPLOYEE_ANY = "employee/*";

        /// <summary>
        /// Permissions key that refects if the employee may manage other employee records.
        /// </summary>
        public static string PERMISSION_KEY_EMPLOYEE_MANAGE = "employee/manage";


        //
        // Allows employee to do everything related to license records.
        //
        /// <summary>
        /// Permissions key that reflects what the employee may do related to licenses.
        /// </summary>
        public static string PERMISSION_KEY_LICENSE_ANY = "license/*";

        /// <summary>
        /// Permissions key that reflects if the employee may manage licenses.
        /// </summary>
        public static string PERMISSION_KEY_LICENSE_MANAGE = "license/manage";

        /// <summary>
        /// Permissions key that reflects if the employee may generate new license keys.
        /// </summary>
        public static string PERMISSION_KEY_LICENSE_GENERATE_KEY = "license/generatekey";


        //
        // Allow employee to do everything related to configuration
        //
        /// <summary>
        /// Permissions key that reflects what the employee may do related to configuration.
        /// </summary>
        public static string PERMISSION_KEY_CONFIGURATION_ANY = "configuration/*";

        /// <summary>
        /// Permissions key that refects if the employee may change configuration settings.
        /// </summary>
        public static string PERMISSION_KEY_CONFIGURATION_MANAGE = "configuration/manage";


        //
        // Allow employee to do everything related to change logs
        //
        /// <summary>
        /// Permissions key that reflects what the employee may do related to change logs.
        /// </summary>
        public static string PERMISSION_KEY_CHANGELOG_ANY = "changelog/*";

        /// <summary>
        /// Permissions key that refects if the employee may create or set change logs.
        /// </summary>
        public static string PERMISSION_KEY_CHANGELOG_MANAGE = "changelog/manage";


        //
        // Allow employee to do everything related to data (videos).
        //
        /// <summary>
        /// Permissions key that reflects what the employee may do with data (videos).
        /// </summary>
        public static string PERMISSION_KEY_DATA_ANY = "data/*";

        /// <summary>
        /// Permissions key that refects if the employee may view or generate data (videos).
        /// </summary>
        public static string PERMISSION_KEY_DATA_VIEW = "data/view";

        /// <summary>
        /// Permissions key that refects if the employee may add data (videos).
        /// </summary>
        public static string PERMISSION_KEY_DATA_ADD = "data/add";

        /// <summary>
        /// Permissions key that refects if the employee may edit or change data (videos).
        /// </summary>
        public static string PERMISSION_KEY_DATA_EDIT = "data/edit";

        /// <summary>
        /// Permissions key that refects if the employee may delete data (videos).
        /// </summary>
        public static string PERMISSION_KEY_DATA_DELETE = "data/delete";
        #endregion

        /// <summary>
        /// Assign a permission to the employee.
        /// </summary>
        /// <param name="permission">The permission assigned to the employee.</param>
        public void AddPermission(string permission)
        {
            // Null or empty input is ignored without error.
            if (string.IsNullOrEmpty(permission)) return;

            // Keys are stored lowercase so "Data/View" and "data/view" end up as one entry.
            // ToLower uses the current culture.
            string key = permission.ToLower();

            lock (_permissions)
            {
                // An existing entry is overwritten, so this also turns an explicit false into true.
                _permissions[key] = true;
            }
        }

        /// <summary>
        /// Unassign a permission to the employee.
        /// </summary>
        /// <param name="permission">The permission unassigned to the employee.</param>
        public void RemovePermission(string permission)
        {
            if (string.IsNullOrEmpty(permission)) return;

            string key = permission.ToLower();

            lock (_permissions)
            {
                // Removing a key that is absent does nothing. After removal a broader wildcard
                // key, if present, decides the getter result.
                if (_permissions.ContainsKey(key))
                    _permissions.Remove(key);
            }
        }

        #region Permission Properties

        /// <summary>
        /// Permission to manage employee records.
        /// </summary>
        public bool CanManageUsers
        {
            get
            {
                lock (_permissions)
                {
                    string key = PERMISSION_KEY_ANY_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_EMPLOYEE_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_EMPLOYEE_MANAGE;
                    if (_permissions.ContainsKey(key)) return _permissions[key];
                }

                return false;
            }

            set
            {
                string key = PERMISSION_KEY_EMPLOYEE_MANAGE;

                lock (_permissions)
                {
                    if (value)
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = true;
                        else
                            _permissions.Add(key, true);
                    }
                    else
                    {
                        // False is stored as an entry rather than removing the key. Only the
                        // specific key is affected, and broader keys still take precedence.
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = false;
                        else
                            _permissions.Add(key, false);
                    }
                }
            }
        }

        /// <summary>
        /// Permission to manage configuration.
        /// </summary>
        public bool CanManageConfiguration
        {
            get
            {
                // Same broadest-first rule as CanManageUsers: the first key present decides,
                // including a stored false.
                lock (_permissions)
                {
                    string key = PERMISSION_KEY_ANY_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    // Matched as a whole string against the value of
                    // PERMISSION_KEY_CONFIGURATION_ANY. No prefix matching is done against
                    // "configuration/manage".
                    key = PERMISSION_KEY_CONFIGURATION_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_CONFIGURATION_MANAGE;
                    if (_permissions.ContainsKey(key)) return _permissions[key];
                }

                return false;
            }

            set
            {
                // Writes only the specific key; any wildcard entry still overrides it when read.
                string key = PERMISSION_KEY_CONFIGURATION_MANAGE;

                lock (_permissions)
                {
                    if (value)
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = true;
                        else
                            _permissions.Add(key, true);
                    }
                    else
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = false;
                        else
                            _permissions.Add(key, false);
                    }
                }
            }
        }

        /// <summary>
        /// Permission to manage change log.
        /// </summary>
        public bool CanManageChangeLog
        {
            get
            {
                lock (_permissions)
                {
                    string key = PERMISSION_KEY_ANY_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_CHANGELOG_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_CHANGELOG_MANAGE;
                    if (_permissions.ContainsKey(key)) return _permissions[key];
                }

                return false;
            }

            set
            {
                // Writes only "changelog/manage"; wildcard entries still take precedence when
                // read.
                string key = PERMISSION_KEY_CHANGELOG_MANAGE;

                lock (_permissions)
                {
                    if (value)
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = true;
                        else
                            _permissions.Add(key, true);
                    }
                    else
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = false;
                        else
                            _permissions.Add(key, false);
                    }
                }
            }
        }

        /// <summary>
        /// Permission to manage licenses.
        /// </summary>
        public bool CanManageLicenses
        {
            get
            {
                // Same broadest-first rule as the other getters.
                lock (_permissions)
                {
                    string key = PERMISSION_KEY_ANY_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_LICENSE_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_LICENSE_MANAGE;
                    if (_permissions.ContainsKey(key)) return _permissions[key];
                }

                return false;
            }

            set
            {
                string key = PERMISSION_KEY_LICENSE_MANAGE;

                lock (_permissions)
                {
                    if (value)
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = true;
                        else
                            _permissions.Add(key, true);
                    }
                    else
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = false;
                        else
                            _permissions.Add(key, false);
                    }
                }
            }
        }

        /// <summary>
        /// Permission to generate license keys.
        /// </summary>
        public bool CanGenerateLicenseKeys
        {
            get
            {
                lock (_permissions)
                {
                    string key = PERMISSION_KEY_ANY_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_LICENSE_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_LICENSE_GENERATE_KEY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];
                }

                return false;
            }

            set
            {
                // Writes only "license/generatekey"; wildcard entries still override it.
                string key = PERMISSION_KEY_LICENSE_GENERATE_KEY;

                lock (_permissions)
                {
                    if (value)
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = true;
                        else
                            _permissions.Add(key, true);
                    }
                    else
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = false;
                        else
                            _permissions.Add(key, false);
                    }
                }
            }
        }

        /// <summary>
        /// Permission to view data.
        /// </summary>
        public bool CanViewData
        {
            get
            {
                lock (_permissions)
                {
                    string key = PERMISSION_KEY_ANY_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_DATA_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_DATA_VIEW;
                    if (_permissions.ContainsKey(key)) return _permissions[key];
                }

                return false;
            }

            set
            {
                string key = PERMISSION_KEY_DATA_VIEW;

                lock (_permissions)
                {
                    if (value)
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = true;
                        else
                            _permissions.Add(key, true);
                    }
                    else
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = false;
                        else
                            _permissions.Add(key, false);
                    }
                }
            }
        }

        /// <summary>
        /// Permission to add data.
        /// </summary>
        public bool CanAddData
        {
            get
            {
                lock (_permissions)
                {
                    string key = PERMISSION_KEY_ANY_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_DATA_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_DATA_ADD;
                    if (_permissions.ContainsKey(key)) return _permissions[key];
                }

                return false;
            }

            set
            {
                string key = PERMISSION_KEY_DATA_ADD;

                lock (_permissions)
                {
                    if (value)
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = true;
                        else
                            _permissions.Add(key, true);
                    }
                    else
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = false;
                        else
                            _permissions.Add(key, false);
                    }
                }
            }
        }

        /// <summary>
        /// Permission to edit data.
        /// </summary>
        public bool CanEditData
        {
            get
            {
                lock (_permissions)
                {
                    string key = PERMISSION_KEY_ANY_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_DATA_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_DATA_EDIT;
                    if (_permissions.ContainsKey(key)) return _permissions[key];
                }

                return false;
            }

            set
            {
                string key = PERMISSION_KEY_DATA_EDIT;

                lock (_permissions)
                {
                    if (value)
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = true;
                        else
                            _permissions.Add(key, true);
                    }
                    else
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = false;
                        else
                            _permissions.Add(key, false);
                    }
                }
            }
        }

        /// <summary>
        /// Permission to delete data.
        /// </summary>
        public bool CanDeleteData
        {
            get
            {
                lock (_permissions)
                {
                    string key = PERMISSION_KEY_ANY_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_DATA_ANY;
                    if (_permissions.ContainsKey(key)) return _permissions[key];

                    key = PERMISSION_KEY_DATA_DELETE;
                    if (_permissions.ContainsKey(key)) return _permissions[key];
                }

                return false;
            }

            set
            {
                string key = PERMISSION_KEY_DATA_DELETE;

                lock (_permissions)
                {
                    if (value)
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = true;
                        else
                            _permissions.Add(key, true);
                    }
                    else
                    {
                        if (_permissions.ContainsKey(key))
                            _permissions[key] = false;
                        else
                            _permissions.Add(key, false);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Optional general notes about the employee account.
        /// </summary>
        [DataMember]
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (value != null) _notes = value;
            }
        }
        #endregion
    }
}
