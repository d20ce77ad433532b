using System;

using EltaTo.FENVOZO.Licensing;

namespace Example
{
    /// <summary>
    /// Prints an OMS v2 licence for the model name given on the command line.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            OMSLicenseV2 license = new OMSLicenseV2();
            license.Model = OMSModelHelper.Parse(args.Length > 0 ? args[0] : "");
            license.AssignFeaturesFromModel();
            license.SwSerialNo = "AB12-CD34-EF56-GH78";
            license.HwSerialNo = "HW-0001";
            license.Enabled = true;
            license.AddPlayerMACAddress("00:1A:2B:3C:4D:5E");
            Console.WriteLine(license.ToXmlString());
        }
    }
}
