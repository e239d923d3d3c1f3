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
    public class tdbResultsArray {
        
        private tdbResult[] dbResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dbResult")]
        public tdbResult[] dbResult {
            get {
                return this.dbResultField;
            }
            set {
                this.dbResultField = value;
            }
        }
    }
}
