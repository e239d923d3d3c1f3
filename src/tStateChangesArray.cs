using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Telvovio.Support.DataMessage
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
    public class tStateChangesArray {
        
        private tStateChangesRecord[] dmRecordField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dmRecord")]
        public tStateChangesRecord[] dmRecord {
            get {
                return this.dmRecordField;
            }
            set {
                this.dmRecordField = value;
            }
        }
    }
}
