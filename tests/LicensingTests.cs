/*
 * Exercises the licensing types through xUnit facts, each building licenses in memory and checking
 * what the generation, normalisation, checksum and condition methods return. NewLicense supplies
 * an identical baseline, so a checksum test can change one field and compare digests. The
 * condition facts set Enabled, the expiry fields and the MAC list in turn on one object, so each
 * later assertion relies on the state the earlier lines left. One fact reads the MAC addresses of
 * the machine running the tests, so its result depends on that host having a six-byte adapter.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

using EltaTo.FENVOZO.Licensing;
using Xunit;

namespace EltaTo.FENVOZO.Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// Character class that generated serials are matched against; any generated character
        /// outside it fails the pattern.
        /// </summary>
        private const string SerialCharacter = "[0-9ACEFGHJKMNPQRTUVWXY]";
        /// <summary>
        /// Four serial characters, matching one dash-separated group of a key.
        /// </summary>
        private static readonly string SerialBlock = SerialCharacter + "{4}";

        /// <summary>
        /// Builds a license with fixed timestamps, one MAC and one feature, so two calls should
        /// give equal checksums; tests change a fresh copy and expect the digest to change.
        /// </summary>
        private static License NewLicense()
        {
            var license = new License();
            // A fixed timestamp rather than DateTime.Now keeps two NewLicense results identical,
            // which the checksum equality below depends on.
            license.Created = new DateTime(2020, 1, 2, 3, 4, 5);
            license.LastEditedOn = license.Created;
            license.IssuedDate = license.Created;
            license.SwSerialNo = "SW1";
            license.AddMACAddress("001a2b3c4d5e");
            license.AddFeature(License.FEATURE_KEY_MODE_VIDEO, "True");
            return license;
        }

        [Fact]
        public void AmsLicense_SerialNumbersMacsFeaturesAndChecksum()
        {
            // With a two-character prefix, the first group is the prefix followed by two generated
            // characters, and three full generated groups follow.
            Assert.Matches("^AB" + SerialCharacter + "{2}-" + SerialBlock + "-" + SerialBlock + "-" + SerialBlock + "$", License.GenerateSerialNumber("AB"));
            // A null prefix yields four fully generated groups.
            Assert.Matches("^" + SerialBlock + "-" + SerialBlock + "-" + SerialBlock + "-" + SerialBlock + "$", License.GenerateSerialNumber(null));

            var license = new License();
            // Mixed separators and case are expected to normalise to twelve lowercase hex digits;
            // the three-byte address on the next line is expected to be dropped, leaving one key.
            license.AddMACAddress("00:1A-2b:3C:4d:5E");
            license.AddMACAddress("00:1A:2B");
            Assert.Equal(new[] { "001a2b3c4d5e" }, license.MACAddresses.Keys.ToArray());

            license.Feature_HasMode_Audio = true;
            license.Feature_StorageLimit_GB = 250;
            // A value that does not parse as a boolean is expected to read back as false rather
            // than throw.
            license.AddFeature(License.FEATURE_KEY_MODE_IMAGE, "not a bool");
            Assert.True(license.Feature_HasMode_Audio);
            Assert.False(license.Feature_HasMode_Image);
            Assert.Equal(250, license.Feature_StorageLimit_GB);

            // Equal content must give an equal checksum; the next two cases show that both the MAC
            // list and a feature value feed into the digest.
            Assert.Equal(License.GenerateMD5Sum(NewLicense()), License.GenerateMD5Sum(NewLicense()));
            var otherMac = NewLicense();
            otherMac.AddMACAddress("001a2b3c4d5f");
            Assert.NotEqual(License.GenerateMD5Sum(NewLicense()), License.GenerateMD5Sum(otherMac));
            var otherFeature = NewLicense();
            // Adding the video feature again with "False" is expected to replace the "True" set by
            // NewLicense, which changes the sum.
            otherFeature.AddFeature(License.FEATURE_KEY_MODE_VIDEO, "False");
            Assert.NotEqual(License.GenerateMD5Sum(NewLicense()), License.GenerateMD5Sum(otherFeature));
        }

        [Fact]
        public void OmsLicense_ConditionAtServer()
        {
            // A new license is expected to start disabled, and the server check reports that
            // first.
            var license = new OMSLicense();
            Assert.Equal(LicenseCondition.Disabled, OMSLicense.DetermineCondition_AtSever(license));

            license.Enabled = true;
            Assert.Equal(LicenseCondition.OK, OMSLicense.DetermineCondition_AtSever(license));

            // ExpiresDays counts from Created: a license created two days ago with a one-day term
            // is past its end.
            license.ExpiresDays = 1;
            license.Created = DateTime.Now.AddDays(-2);
            Assert.Equal(LicenseCondition.ExpiredByServer, OMSLicense.DetermineCondition_AtSever(license));

            // Zero days switches the check to the absolute ExpiresDate; a date one day back is
            // expected to count as expired.
            license.ExpiresDays = 0;
            license.ExpiresDate = DateTime.Now.AddDays(-1);
            Assert.Equal(LicenseCondition.ExpiredByServer, OMSLicense.DetermineCondition_AtSever(license));
        }

        [Fact]
        public void OmsLicense_ConditionAtAgentNeedsThisMachine()
        {
            var license = new OMSLicense();
            license.Enabled = true;
            // An address not found on this machine gives IncorrectHardware even though the license
            // is enabled.
            license.AddMACAddress("0a:0b:0c:0d:0e:0f");
            Assert.Equal(LicenseCondition.IncorrectHardware, OMSLicense.DetermineCondition_AtAgent(license));

            // Takes the first local adapter with a six-byte address; First throws if the host has
            // none, failing the fact.
            PhysicalAddress local = OMSLicense.ListLocalMacAddresses().First(a => a.GetAddressBytes().Length == 6);
            // Adding the local address next to the foreign one is enough for OK, so one matching
            // MAC suffices.
            license.AddMACAddress(local.ToString());
            Assert.Equal(LicenseCondition.OK, OMSLicense.DetermineCondition_AtAgent(license));

            // A condition already set to ExpiredByAgent is expected to be returned as it is, not
            // recomputed to OK.
            license.Condition = LicenseCondition.ExpiredByAgent;
            Assert.Equal(LicenseCondition.ExpiredByAgent, OMSLicense.DetermineCondition_AtAgent(license));
        }

        [Fact]
        public void OmsLicenseV2_FeaturesFromModelAndXml()
        {
            var license = new OMSLicenseV2();
            license.Model = OMSModel.OMS3;
            license.OemId = OMS_OEMID.Polk;
            // The lowercase dashed serial is expected to come back uppercase without the dash once
            // features are assigned.
            license.SwSerialNo = "ab12-cd34";
            license.AddPlayerMACAddress("00:1A:2B:3C:4D:5E");
            // Features are derived from Model, so this must run after Model is set; a later call
            // for another model replaces the earlier set, as the CD ripper flag turning false
            // shows.
            license.AssignFeaturesFromModel();
            Assert.Equal("AB12CD34", license.SwSerialNo);
            Assert.True(license.Feature_HasComponent_CDRipper);
            Assert.False(license.Feature_HasComponent_PlayFiServer);
            Assert.Equal(1000, license.Feature_StorageLimit_GB);

            // The XML is expected to carry the OEM id and model as attributes, MACs in normalised
            // form, and each feature as a key/value element, with booleans written as True.
            var xml = license.ToXmlString();
            Assert.Contains("oem_id=\"Polk\"", xml);
            Assert.Contains("model=\"OMS3\"", xml);
            Assert.Contains("<mac>001a2b3c4d5e</mac>", xml);
            Assert.Contains("<feature key=\"component/cdripper\" value=\"True\"/>", xml);
            Assert.Contains("<feature key=\"storage/gblimit\" value=\"1000\"/>", xml);

            // The OEM id is expected to be part of the SHA1 input, so changing only it changes the
            // sum.
            var sum = OMSLicenseV2.GenerateSHA1Sum(license);
            license.OemId = OMS_OEMID.RTI;
            Assert.NotEqual(sum, OMSLicenseV2.GenerateSHA1Sum(license));

            license.Model = OMSModel.PFS;
            license.AssignFeaturesFromModel();
            Assert.True(license.Feature_HasComponent_PlayFiServer);
            Assert.False(license.Feature_HasComponent_CDRipper);

            license.Model = OMSModel.CS100;
            license.AssignFeaturesFromModel();
            Assert.True(license.Feature_HasComponent_AES67);

            // An unknown model is expected to clear all features rather than keep the previous
            // model's set.
            license.Model = OMSModel.Unknown;
            license.AssignFeaturesFromModel();
            Assert.Empty(license.Features);
        }

        [Fact]
        public void OmsModels_ParseNamesAndCodes()
        {
            // Parsing is expected to ignore case and dashes, drop a trailing parenthesised suffix,
            // accept a plus sign and underscore forms, and read a bare number as a model number.
            Assert.Equal(OMSModel.OMS3, OMSModelHelper.Parse("oms-3"));
            Assert.Equal(OMSModel.MS1A, OMSModelHelper.Parse("MS-1A (XTR)"));
            Assert.Equal(OMSModel.Duet_Plus, OMSModelHelper.Parse("Duet+"));
            Assert.Equal(OMSModel.OMS2, OMSModelHelper.Parse("2"));
            Assert.Equal(OMSModel.OMP_WA, OMSModelHelper.Parse("omp_wa"));
            Assert.Equal(OMSModel.Unknown, OMSModelHelper.Parse("nonsense"));
            // The integer overload maps a numeric code; an unlisted code falls back to Unknown.
            Assert.Equal(OMSModel.CS100, OMSModelHelper.Parse(0x28));
            Assert.Equal(OMSModel.Unknown, OMSModelHelper.Parse(0x11));
            Assert.Equal(4, OMSModelHelper.PlayerCount(OMSModel.OMS3));
            Assert.Equal(7, OMSModelHelper.PlayerCount(OMSModel.PFS));
            Assert.Equal(0, OMSModelHelper.PlayerCount(OMSModel.Unknown));
        }

        [Fact]
        public void DriverLicense_KeysAndChecksums()
        {
            Assert.Matches("^FT" + SerialCharacter + "{2}-" + SerialBlock + "-" + SerialBlock + "-" + SerialBlock + "$", DriverLicense.GenerateSoftwareKey("FT"));
            // Cleaning uppercases, drops spaces and dashes, keeps the first sixteen characters and
            // regroups them in fours, so the trailing "99zz" is lost.
            Assert.Equal("FT12-ABCD-34EF-56GH", DriverLicense.CleanSoftwareKey("ft12 ab-cd34ef56gh99zz"));
            // A short key still gets all three dashes, leaving one short group and three empty
            // ones.
            Assert.Equal("AB1---", DriverLicense.CleanSoftwareKey("ab1"));

            var license = new DriverLicense();
            license.MACAddress = "00:1A:2B:3C:4D:5E";
            // With no product name set, the server-to-driver sum is expected to be empty; the same
            // holds once the MAC is emptied below.
            Assert.Equal("", DriverLicense.GenerateSHA1Sum_ServerToDriver(license));
            license.ProductName = DriverLicense.PRODUCT_FIRETV_TYPE1;
            var typeOne = DriverLicense.GenerateSHA1Sum_ServerToDriver(license);
            // Forty lowercase hex digits is a SHA1 digest written in hex.
            Assert.Matches("^[0-9a-f]{40}$", typeOne);
            license.ProductName = DriverLicense.PRODUCT_FIRETV_TYPE2;
            // The product name is part of the hashed input, so the two product constants give
            // different sums.
            Assert.NotEqual(typeOne, DriverLicense.GenerateSHA1Sum_ServerToDriver(license));
            license.MACAddress = "";
            Assert.Equal("", DriverLicense.GenerateSHA1Sum_ServerToDriver(license));

            var driverOne = DriverLicense.GenerateSHA1Sum_DriverToServer(DriverLicense.PRODUCT_FIRETV_TYPE1, "001a2b3c4d5e", "FT12-ABCD-34EF-56GH");
            Assert.Matches("^[0-9a-f]{40}$", driverOne);
            Assert.NotEqual(driverOne, DriverLicense.GenerateSHA1Sum_DriverToServer(DriverLicense.PRODUCT_FIRETV_TYPE3, "001a2b3c4d5e", "FT12-ABCD-34EF-56GH"));
        }

        [Fact]
        public void DriverLicense_ConditionAtServer()
        {
            var license = new DriverLicense();
            Assert.Equal(LicenseCondition.Disabled, DriverLicense.DetermineCondition_AtSever(license));

            license.Enabled = true;
            // For this type the server counts ExpiresDays from RedeemedDate: redeemed 10 days ago
            // is within 30 days but past 5.
            license.RedeemedDate = DateTime.Now.AddDays(-10);
            license.ExpiresDays = 30;
            Assert.Equal(LicenseCondition.OK, DriverLicense.DetermineCondition_AtSever(license));

            license.ExpiresDays = 5;
            Assert.Equal(LicenseCondition.ExpiredByServer, DriverLicense.DetermineCondition_AtSever(license));

            // Zero days falls back to ExpiresDate, as it does for the OMS license.
            license.ExpiresDays = 0;
            license.ExpiresDate = DateTime.Now.AddDays(-1);
            Assert.Equal(LicenseCondition.ExpiredByServer, DriverLicense.DetermineCondition_AtSever(license));
        }

        [Fact]
        public void LicenseConditions_ParseAndNames()
        {
            // Name parsing ignores case, and the integer 3 maps to the same member; unknown names
            // or numbers give Unparsable instead of throwing.
            Assert.Equal(LicenseCondition.ExpiredByServer, LicenseConditionHelper.Parse("expiredbyserver"));
            Assert.Equal(LicenseCondition.ExpiredByServer, LicenseConditionHelper.Parse(3));
            Assert.Equal(LicenseCondition.Unparsable, LicenseConditionHelper.Parse("nonsense"));
            Assert.Equal(LicenseCondition.Unparsable, LicenseConditionHelper.Parse(42));
            // Pretty names are readable text, not the enum identifier.
            Assert.Equal("Expired (by Agent)", LicenseConditionHelper.ToPrettyString(LicenseCondition.ExpiredByAgent));
        }
    }
}
