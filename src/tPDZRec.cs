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
    public class tPDZRec {
        
        private string pDZTypeField;
        
        private string pDZRecipField;
        
        private string pDZPayerField;
        
        private System.DateTime? pDZExpireField;
        
        private string pDZCntField;
        
        private string oDZIdentField;
        
        /// <remarks/>
        public string PDZType {
            get {
                return this.pDZTypeField;
            }
            set {
                this.pDZTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PDZRecip {
            get {
                return this.pDZRecipField;
            }
            set {
                this.pDZRecipField = value;
            }
        }
        
        /// <remarks/>
        public string PDZPayer {
            get {
                return this.pDZPayerField;
            }
            set {
                this.pDZPayerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.DateTime? PDZExpire {
            get {
                return this.pDZExpireField;
            }
            set {
                this.pDZExpireField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger", IsNullable=true)]
        public string PDZCnt {
            get {
                return this.pDZCntField;
            }
            set {
                this.pDZCntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ODZIdent {
            get {
                return this.oDZIdentField;
            }
            set {
                this.oDZIdentField = value;
            }
        }
    }
}
