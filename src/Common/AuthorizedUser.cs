/*
 * Wraps a non-null user record, set once in the constructor, with a settable sign-in time that
 * starts at creation; Employee and Customer return null unless the record is of that type.
 */
using System;

using EltaTo.FENVOZO.Common.Database.Data;

namespace EltaTo.FENVOZO.Common
{
	public class AuthorizedUser
	{

		private UserRecord _user;
		public UserRecord User
		{
			get { return _user; }
			private set { _user = value; }
		}
		public EmployeeRecord Employee
		{
			get { return (this.User as EmployeeRecord); }
		}
		public CustomerRecord Customer
		{
			get { return (this.User as CustomerRecord); }
		}

		private DateTime _signedIn = DateTime.Now;
		public DateTime SignedIn
		{
			get { return _signedIn; }
			set { _signedIn = value; }
		}

		public AuthorizedUser(UserRecord user)
		{
			if (user == null) throw new ArgumentNullException("user");
			this.User = user;
		}

	}
}
