using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace MELVIDOR.GC.Serialization
{
    /// <summary>
    /// Helper class to serialize/deserialize configuration to/from XML document.
    /// </summary>
    /// <typeparam name="TConfigurationType">Configuration type.</typeparam>
    /// <typeparam name="TDriverNodeType">Driver configuration type.</typeparam>
    public class ConfigurationSerializer<TConfigurationType, TDriverNodeType>
    where TConfigurationType : IConfiguration<TDriverNodeType>
    {
        /// <summary>
        /// The XML document in which to write configuration.
        /// </summary>
        private XmlDocument m_XmlDocument;

        /// <summary>
        /// Initializes a new instance of the ConfigurationSerializer class.
        /// </summary>
        public ConfigurationSerializer()
        {
            // assumes we have a blank document to operate on
            m_XmlDocument = new XmlDocument();
            // With no XmlResolver, external entities and DTDs are not fetched while loading.
            m_XmlDocument.XmlResolver = null;
        }

        /// <summary>
        /// Initialize the serialized configuration with a default configuration object.
        /// </summary>
        /// <param name="defaultConfiguration">The configuration object that will be serialized to create the blank document.</param>
        public void Init(TConfigurationType defaultConfiguration)
        {
            // Init must run before serializing, because the //Configuration/Driver node is looked
            // up in this document.
            XPathNavigator writer = m_XmlDocument.CreateNavigator();
            // The serialized default configuration becomes the content of the blank document.
            using (XmlWriter xw = writer.AppendChild())
            {
                XmlSerializer xs = new XmlSerializer(typeof(TConfigurationType));
                xs.Serialize(xw, defaultConfiguration);
            }
        }

        /// <summary>
        /// Serialize a configuration object as XML for use as a Chromeleon configuration.
        /// </summary>
        /// <param name="configuration">The configuration to serialize.</param>
        /// <returns>Serialized configuration.</returns>
        public string SerializeToChromeleonConfiguration(TConfigurationType configuration)
        {
            // The configuration is serialized alone; only its Driver node is kept.
            XmlSerializer xs = new XmlSerializer(typeof(TConfigurationType));
            string serializedXml;
            using (StringWriter sw = new StringWriter(CultureInfo.InvariantCulture))
            {
                xs.Serialize(sw, configuration);
                serializedXml = sw.ToString();
            }

            // insert the fragment into the blank configuration
            XmlDocument config = new XmlDocument();
            config.XmlResolver = null;
            // The resolver is disabled here too, as it is on the main document.
            config.LoadXml(serializedXml);
            // Only the Driver subtree is replaced; everything else comes from the document built
            // by Init or the last deserialize. If either node is missing, this throws a
            // NullReferenceException.
            m_XmlDocument.SelectSingleNode("//Configuration/Driver").InnerXml = config.SelectSingleNode("//Configuration/Driver").InnerXml;
            return m_XmlDocument.OuterXml;
        }

        /// <summary>
        /// Deserialize a Chromeleon configuration string into a configuration object.
        /// </summary>
        /// <param name="serializedConfiguration">The configuration to deserialize from.</param>
        /// <param name="configuration">Store serialized configuration in this object.</param>
        public void DeserializeFromChromeleonConfiguration(string serializedConfiguration, TConfigurationType configuration)
        {
            // The whole document is kept so a later serialize preserves parts outside Driver.
            m_XmlDocument.LoadXml(serializedConfiguration);
            Deserialize(serializedConfiguration, configuration);
        }

        /// <summary>
        /// Deserialize a configuration string into a configuration object.
        /// </summary>
        /// <param name="serializedConfiguration">The configuration to deserialize from.</param>
        /// <param name="configuration">Store serialized configuration in this object.</param>
        public void Deserialize(string serializedConfiguration, TConfigurationType configuration)
        {
            XmlSerializer xs = new XmlSerializer(typeof(TConfigurationType));
            using (StringReader sr = new StringReader(serializedConfiguration))
            {
                TConfigurationType deserializedConfiguration = (TConfigurationType)xs.Deserialize(sr);
                // Only Driver is copied into the caller's object; other deserialized members are
                // dropped.
                configuration.Driver = deserializedConfiguration.Driver;
            }
        }
    }
}
