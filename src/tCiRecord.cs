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
    public class tCiRecord {
        
        private System.DateTime ciEventTimeField;
        
        private string ciEventTypeField;
        
        private string ciCreditChangeField;
        
        private string ciCreditAfterField;
        
        private object[] itemsField;
        
        private ItemsChoiceType[] itemsElementNameField;
        
        /// <remarks/>
        public System.DateTime ciEventTime {
            get {
                return this.ciEventTimeField;
            }
            set {
                this.ciEventTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ciEventType {
            get {
                return this.ciEventTypeField;
            }
            set {
                this.ciEventTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ciCreditChange {
            get {
                return this.ciCreditChangeField;
            }
            set {
                this.ciCreditChangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ciCreditAfter {
            get {
                return this.ciCreditAfterField;
            }
            set {
                this.ciCreditAfterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ciDoneBy", typeof(string), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("ciNewCapacity", typeof(string), DataType="integer")]
        [System.Xml.Serialization.XmlElementAttribute("ciNewFrom", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("ciNewTo", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("ciOldCapacity", typeof(string), DataType="integer", IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("ciOldFrom", typeof(System.DateTime?), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("ciOldTo", typeof(System.DateTime?), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("ciPDZID", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ciRecipientID", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ciTransID", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
}
