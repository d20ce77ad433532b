// A small replacement for the outside library Alvotor.Utilities.ConfigurationSerializer, written
// from this code's calls. Only the two attributes the records carry are here; nothing in src/
// calls the serializer itself.
using System;

namespace Alvotor.Utilities.ConfigurationSerializer
{
    /// <summary>
    /// Marks a class as a contract of the configuration serializer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false)]
    public class RobustConfigurationContractAttribute : Attribute
    {
        private string _name;
        private string _namespace;

        /// <summary>
        /// The name of the contract.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The namespace of the contract.
        /// </summary>
        public string Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }
    }

    /// <summary>
    /// Marks a property or field as a member of a configuration contract.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
    public class RobustConfigurationMemberAttribute : Attribute
    {
    }
}
