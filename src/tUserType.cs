using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Telvovio.Support.DataMessage
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
    public enum tUserType {
        
        /// <remarks/>
        PRIMARY_USER,
        
        /// <remarks/>
        ENTRUSTED_USER,
        
        /// <remarks/>
        ADMINISTRATOR,
        
        /// <remarks/>
        OFFICIAL,
        
        /// <remarks/>
        OFFICIAL_CERT,
        
        /// <remarks/>
        LIQUIDATOR,
        
        /// <remarks/>
        RECEIVER,
        
        /// <remarks/>
        GUARDIAN,
    }
}
