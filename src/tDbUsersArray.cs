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
    public class tDbUsersArray {
        
        private tDbUsersArrayDbUserInfo[] dbUserInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dbUserInfo")]
        public tDbUsersArrayDbUserInfo[] dbUserInfo {
            get {
                return this.dbUserInfoField;
            }
            set {
                this.dbUserInfoField = value;
            }
        }
    }
}
