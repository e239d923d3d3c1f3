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
    public class tDbOwnersArray {
        
        private tDbOwnerInfo[] dbOwnerInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dbOwnerInfo")]
        public tDbOwnerInfo[] dbOwnerInfo {
            get {
                return this.dbOwnerInfoField;
            }
            set {
                this.dbOwnerInfoField = value;
            }
        }
    }
}
