using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Telvovio.Support.DataMessage
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace = "http://isds.czechpoint.cz/v20")]
    public enum tdbResultDbSendOptions {
        
        /// <remarks/>
        DZ,
        
        /// <remarks/>
        ALL,
        
        /// <remarks/>
        PDZ,
        
        /// <remarks/>
        NONE,
    }
}
