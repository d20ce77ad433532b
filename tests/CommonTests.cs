/*
 * Unit tests that pin the behaviour of the common records and services through their visible
 * results: database settings, sign-in tokens, employee permissions, customer service entitlements,
 * display text, and the wire form. Each test builds its own objects, so no state passes between
 * tests. RoundTrip is shared by the wire test, and the contract checks at the end fix how many
 * operations each service contract exposes.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel.Description;

using EltaTo.FENVOZO.Common;
using EltaTo.FENVOZO.Common.Database;
using EltaTo.FENVOZO.Common.Database.Data;
using EltaTo.FENVOZO.Common.WCF.Contracts;
using Xunit;

namespace EltaTo.FENVOZO.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Writes the record with DataContractSerializer and reads it back as a new object, so a
        /// test sees only what the data contract actually carries.
        /// </summary>
        internal static T RoundTrip<T>(T record)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, record);
                // Rewinding is required: after WriteObject the position is at the stream's end,
                // and ReadObject would find nothing to read.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void DatabaseSettings_GiveConnectionStringAndNeedEveryPart()
        {
            // The user name is passed with spaces, yet the expected string holds "user", so the
            // settings are expected to trim it.
            var config = new DBConfig("db", IPAddress.Loopback, 5433, " user ", "pw");
            Assert.Equal("Server=127.0.0.1;Port=5433;User ID=user;Password=pw;Database=db;", config.ConnectionString());
            Assert.True(config.IsValid());
            // A config built with a null third argument must be reported invalid.
            Assert.False(new DBConfig("db", "user", null).IsValid());
        }

        [Fact]
        public void SignIn_InitialTokenIsTakenOnceAndAuthorizedUserIsFound()
        {
            var auth = new UserAuthentication();
            var token = auth.NewInitialToken();
            // Removal with the lower-cased token succeeds, so tokens are expected to match without
            // regard to case. The second removal fails because an initial token can be taken only
            // once.
            Assert.True(auth.RemoveInitialToken(token.ToLower()));
            Assert.False(auth.RemoveInitialToken(token));

            var employee = new EmployeeRecord();
            var user = new AuthorizedUser(employee);
            auth.AddAuthorizedToken(token, user);
            // The lookup uses a different case from the one the token was added with, and must
            // return the very same user object.
            var signedIn = auth.GetSignedIn(token.ToLower());
            Assert.Same(user, signedIn);
            Assert.Same(employee, signedIn.Employee);
            Assert.Null(signedIn.Customer);
        }

        [Fact]
        public void SignIn_ExpiredAndSignedOutUsersAreGone()
        {
            var auth = new UserAuthentication();
            auth.Lifetime = TimeSpan.FromMinutes(1);
            var customer = new AuthorizedUser(new CustomerRecord());
            Assert.NotNull(customer.Customer);
            // The user signed in two minutes ago against a one-minute lifetime, so the lookup must
            // treat it as expired and give null.
            customer.SignedIn = DateTime.Now.AddMinutes(-2);
            auth.AddAuthorizedToken("OLD", customer);
            Assert.Null(auth.GetSignedIn("old"));

            auth.AddAuthorizedToken("NEW", new AuthorizedUser(new CustomerRecord()));
            // Signing out with "new" must also remove the entry added as "NEW".
            auth.SignOut("new");
            Assert.Null(auth.GetSignedIn("NEW"));

            Assert.Throws<ArgumentNullException>(() => new AuthorizedUser(null));
        }

        [Fact]
        public void EmployeePermissions_BroadestKeyDecides()
        {
            var employee = new EmployeeRecord();
            // The key added as "Data/View" is found as "data/view", so keys are expected to be
            // stored lower-cased.
            employee.AddPermission("Data/View");
            Assert.True(employee.Permissions.ContainsKey("data/view"));
            Assert.True(employee.CanViewData);
            Assert.False(employee.CanEditData);

            employee.Permissions.Add("*/*", false);
            Assert.False(employee.CanViewData);
            employee.RemovePermission("*/*");

            employee.AddPermission("data/*");
            employee.CanDeleteData = false;
            Assert.True(employee.CanDeleteData);
            employee.RemovePermission("DATA/*");
            Assert.False(employee.CanDeleteData);
        }

        [Fact]
        public void EmployeePermissions_ConfigurationWildcardAndReassignedDenial()
        {
            var employee = new EmployeeRecord();
            employee.AddPermission("configuration/*");
            Assert.True(employee.CanManageConfiguration);

            employee.CanManageLicenses = false;
            Assert.False(employee.CanManageLicenses);
            // Adding the key after it was denied must grant it, so AddPermission is expected to
            // overwrite an earlier false entry.
            employee.AddPermission(EmployeeRecord.PERMISSION_KEY_LICENSE_MANAGE);
            Assert.True(employee.CanManageLicenses);
        }

        [Fact]
        public void CustomerEntitlements_LevelsExpiryAndGeneralServices()
        {
            var lowLevel = new CustomerRecord();
            // A level-1 service admits checks at levels 1 and 3, while the level-3 service below
            // refuses level 1. A service admits only checks at its own level or higher.
            lowLevel.AddService("Identify/Video/1", DateTime.Now.AddDays(1));
            Assert.True(lowLevel.CanIdentifyVideo(3));
            Assert.True(lowLevel.CanIdentifyVideo(1));
            Assert.False(lowLevel.CanMakeIdentificationRequest());

            var highLevel = new CustomerRecord();
            highLevel.AddService(CustomerRecord.SERVICE_IDENTIFY_VIDEO_3, DateTime.Now.AddDays(1));
            Assert.True(highLevel.CanIdentifyVideo(3));
            Assert.False(highLevel.CanIdentifyVideo(1));

            var lapsed = new CustomerRecord();
            // The service expired a day ago: it must report expired and grant nothing, and
            // removing it leaves no services.
            lapsed.AddService(CustomerRecord.SERVICE_IDENTIFY_VIDEO_1, DateTime.Now.AddDays(-1));
            Assert.True(lapsed.IsServiceExpired(CustomerRecord.SERVICE_IDENTIFY_VIDEO_1));
            Assert.False(lapsed.CanIdentifyVideo(1));
            lapsed.RemoveService(CustomerRecord.SERVICE_IDENTIFY_VIDEO_1);
            Assert.Empty(lapsed.Services);

            var all = new CustomerRecord();
            // SERVICE_ALL grants both identification and requests, while SERVICE_IDENTIFY_ALL
            // grants identification only.
            all.AddService(CustomerRecord.SERVICE_ALL, DateTime.Now.AddDays(1));
            Assert.True(all.CanIdentifyVideo(2));
            Assert.True(all.CanMakeIdentificationRequest());

            var identify = new CustomerRecord();
            identify.AddService(CustomerRecord.SERVICE_IDENTIFY_ALL, DateTime.Now.AddDays(1));
            Assert.True(identify.CanIdentifyVideo(2));
            Assert.False(identify.CanMakeIdentificationRequest());
        }

        [Fact]
        public void CustomerDisplay_NameAndState()
        {
            var customer = new CustomerRecord();
            customer.Id = 7;
            customer.Enabled = true;
            customer.Verified = true;
            customer.NamePrefix = "Dr";
            customer.NameFirst = "Ann";
            customer.NameLast = "Lee";
            customer.EMail = "ann@example.com";
            // The display name joins prefix, first and last name with single spaces.
            Assert.Equal("Dr Ann Lee", customer.NameDisplay);
            Assert.Equal("7 \"Dr Ann Lee\"  NOT active (ann@example.com)", customer.ToString());
        }

        [Fact]
        public void Wire_RecordsAndContractsTravel()
        {
            var customer = new CustomerRecord();
            customer.Id = 3;
            customer.AddService(CustomerRecord.SERVICE_REQUEST_IDENTIFY, DateTime.Now.AddDays(1));
            // Only the id and the request service must survive the round trip, and the request
            // service must not grant video identification.
            var customerBack = RoundTrip(customer);
            Assert.Equal(3, customerBack.Id);
            Assert.True(customerBack.CanMakeIdentificationRequest());
            Assert.False(customerBack.CanIdentifyVideo(1));

            var employee = new EmployeeRecord();
            employee.Enabled = true;
            employee.AddPermission(EmployeeRecord.PERMISSION_KEY_CHANGELOG_ANY);
            var employeeBack = RoundTrip(employee);
            Assert.True(employeeBack.Enabled);
            Assert.True(employeeBack.CanManageChangeLog);
            Assert.False(employeeBack.CanManageUsers);

            // The operation counts are fixed here, so adding or removing an operation on either
            // contract fails this test.
            Assert.Equal(4, ContractDescription.GetContract(typeof(ISignInContract)).Operations.Count);
            Assert.Equal(3, ContractDescription.GetContract(typeof(IChangeLogContract)).Operations.Count);
        }
    }
}
