/*
 * Keeps two in-memory token tables. Initial tokens are random one-use values stamped with their
 * creation time, and those older than five minutes are purged whenever a new one is issued.
 * Authorized tokens map to signed-in users and expire after Lifetime of inactivity, and each
 * lookup refreshes the time. Keys are stored in upper case, so lookups ignore the case of the
 * given token, and each table is locked on its own dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using EltaTo.FENVOZO.Common.Database.Data;
using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.Common
{
	public class UserAuthentication
	{

		private TimeSpan _lifetime = TimeSpan.FromMinutes(10);
		public TimeSpan Lifetime
		{
			get { return _lifetime; }
			set { _lifetime = value; }
		}


		private Dictionary<string, DateTime> _initialTokens = new Dictionary<string, DateTime>();
		public void CleanInitialTokens(TimeSpan olderThan)
		{
			lock (_initialTokens)
			{
				// Keys are copied to an array first so that entries can be removed while
				// iterating; the authorized-token purge does the same.
				foreach (var tk in _initialTokens.Keys.ToArray())
				{
					var crTime = _initialTokens[tk];
					var expTime = crTime.Add(olderThan);
					if (expTime < DateTime.Now)
					{
						_initialTokens.Remove(tk);
					}
				}
			}
		}

		public string NewInitialToken()
		{
			this.CleanInitialTokens(TimeSpan.FromSeconds(5 * 60));
			lock (_initialTokens)
			{
				var now = DateTime.Now;
				var token = CreateRandomToken();
				// A repeated token keeps its first timestamp but is still returned.
				if (!_initialTokens.ContainsKey(token))
				{
					_initialTokens.Add(token, now);
				}
				return token;
			}
		}

		private static string CreateRandomToken()
		{
			var bytes = new byte[16];
			using (var rng = new RNGCryptoServiceProvider())
			{
				rng.GetBytes(bytes);
			}
			// Sixteen random bytes become 32 upper-case hex characters with the dashes removed.
			return BitConverter.ToString(bytes).Replace("-", "").ToUpper();
		}

		public bool RemoveInitialToken(string token)
		{
			if (String.IsNullOrEmpty(token)) return false;
			lock (_initialTokens)
			{
				// A successful removal returns true only once per token.
				if (_initialTokens.ContainsKey(token.ToUpper()))
				{
					_initialTokens.Remove(token.ToUpper());
					return true;
				}
			}
			return false;
		}



		private Dictionary<string, AuthorizedUser> _authorizedTokens = new Dictionary<string, AuthorizedUser>();

		public void CleanAuthorizedTokens(TimeSpan olderThan)
		{
			lock (_authorizedTokens)
			{
				foreach (var tk in _authorizedTokens.Keys.ToArray())
				{
					var auth = _authorizedTokens[tk];
					if (auth == null)
					{
						_authorizedTokens.Remove(tk);
					}
					else if (auth.SignedIn.Add(olderThan) < DateTime.Now)
					{
						_authorizedTokens.Remove(tk);
					}
				}
			}
		}
		public void CleanAuthorizedTokens()
		{
			this.CleanAuthorizedTokens(this.Lifetime);
		}
		public void AddAuthorizedToken(string token, AuthorizedUser user)
		{
			if (String.IsNullOrEmpty(token)) throw new ArgumentNullException("token");
			if (user == null) throw new ArgumentNullException("user");
			lock (_authorizedTokens)
			{
				// Dictionary.Add throws if the upper-cased token is already registered.
				_authorizedTokens.Add(token.ToUpper(), user);
			}
		}
		public AuthorizedUser GetSignedIn(string token)
		{
			CleanAuthorizedTokens(this.Lifetime);
			if (String.IsNullOrEmpty(token)) return null;
			lock (_authorizedTokens)
			{
				var key = token.ToUpper();
				if (_authorizedTokens.ContainsKey(key))
				{
					// Refreshing SignedIn gives a sliding expiry: with the default ten-minute
					// Lifetime, a lookup at minute 9 keeps the user until minute 19, while a first
					// lookup at minute 11 finds the entry already purged.
					_authorizedTokens[key].SignedIn = DateTime.Now;
					return _authorizedTokens[key];
				}
			}
			return null;
		}

		public void SignOut(string token)
		{
			CleanAuthorizedTokens(this.Lifetime);
			if (String.IsNullOrEmpty(token)) return;

			lock (_authorizedTokens)
			{
				var key = token.ToUpper();
				_authorizedTokens.Remove(key);
			}
		}
	}
}
