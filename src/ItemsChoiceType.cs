using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Telvovio.Support.DataMessage
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [XmlTypeAttribute(IncludeInSchema=false, Namespace = "http://isds.czechpoint.cz/v20")]
    public enum ItemsChoiceType {
        
        /// <remarks/>
        ciDoneBy,
        
        /// <remarks/>
        ciNewCapacity,
        
        /// <remarks/>
        ciNewFrom,
        
        /// <remarks/>
        ciNewTo,
        
        /// <remarks/>
        ciOldCapacity,
        
        /// <remarks/>
        ciOldFrom,
        
        /// <remarks/>
        ciOldTo,
        
        /// <remarks/>
        ciPDZID,
        
        /// <remarks/>
        ciRecipientID,
        
        /// <remarks/>
        ciTransID,
    }
}
