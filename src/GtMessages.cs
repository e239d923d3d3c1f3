using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Xml.Serialization;
using Telvovio.PluginSupport.Security;

namespace Telvovio.Support.DataMessage
{
	#region tMarkMessOutput - provadi se (bezchybna) pri zpracovani
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("MarkMessageAsDownloadedResponse", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tMarkMessOutput
	{
		
		private tStatus dmStatusField;

		public tStatus dmStatus
		{
			get
			{
				return this.dmStatusField;
			}
			set
			{
				this.dmStatusField = value;
			}
		}
	}
	#endregion

	#region tConfirmDeliveryOutput - potvrzeni o doruceni
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("ConfirmDeliveryResponse", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tConfirmDeliveryOutput 
	{
		
		private tStatus dmStatusField;

		public tStatus dmStatus
		{
			get
			{
				return this.dmStatusField;
			}
			set
			{
				this.dmStatusField = value;
			}
		}
	}
	#endregion

	#region tAuthenticateMessageInput - na overeni par. podpisu / otisku
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("AuthenticateMessage", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tAuthenticateMessageInput
	{
		
		private byte[] dmMessageField;

		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
		public byte[] dmMessage
		{
			get
			{
				return this.dmMessageField;
			}
			set
			{
				this.dmMessageField = value;
			}
		}
	}
	#endregion

	#region tAuthenticateMessageOutput - odpoved
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("AuthenticateMessageResponse", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tAuthenticateMessageOutput
	{
		
		private bool? dmAuthResultField;
		
		private bool dmAuthResultFieldSpecified;
		
		private tStatus dmStatusField;

		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public bool? dmAuthResult
		{
			get
			{
				return this.dmAuthResultField;
			}
			set
			{
				this.dmAuthResultField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool dmAuthResultSpecified
		{
			get
			{
				return this.dmAuthResultFieldSpecified;
			}
			set
			{
				this.dmAuthResultFieldSpecified = value;
			}
		}

		public tStatus dmStatus
		{
			get
			{
				return this.dmStatusField;
			}
			set
			{
				this.dmStatusField = value;
			}
		}
	}
	#endregion

	#region tGetStateChangesInput
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("GetMessageStateChanges", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tGetStateChangesInput
	{
		
		private System.DateTime? dmFromTimeField;
		
		private System.DateTime? dmToTimeField;

		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.DateTime? dmFromTime
		{
			get
			{
				return this.dmFromTimeField;
			}
			set
			{
				this.dmFromTimeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.DateTime? dmToTime
		{
			get
			{
				return this.dmToTimeField;
			}
			set
			{
				this.dmToTimeField = value;
			}
		}
	}
	#endregion

	#region tGetStateChangesOutput
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("GetMessageStateChangesResponse", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tGetStateChangesOutput
	{
		
		private tStateChangesArray dmRecordsField;
		
		private tStatus dmStatusField;

		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public tStateChangesArray dmRecords
		{
			get
			{
				return this.dmRecordsField;
			}
			set
			{
				this.dmRecordsField = value;
			}
		}

		public tStatus dmStatus
		{
			get
			{
				return this.dmStatusField;
			}
			set
			{
				this.dmStatusField = value;
			}
		}
	}
	#endregion

	#region tGetAuthorInput - na zjisteni autora
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("GetMessageAuthor", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tGetAuthorInput
	{
		
		private string dmIDField;

		public string dmID
		{
			get
			{
				return this.dmIDField;
			}
			set
			{
				this.dmIDField = value;
			}
		}
	}
	#endregion

	#region tGetAuthorOutput
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("GetMessageAuthorResponse", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tGetAuthorOutput
	{
		
		private string userTypeField;
		
		private string authorNameField;
		
		private tStatus dmStatusField;

		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public string userType
		{
			get
			{
				return this.userTypeField;
			}
			set
			{
				this.userTypeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public string authorName
		{
			get
			{
				return this.authorNameField;
			}
			set
			{
				this.authorNameField = value;
			}
		}

		public tStatus dmStatus
		{
			get
			{
				return this.dmStatusField;
			}
			set
			{
				this.dmStatusField = value;
			}
		}
	}
	#endregion

	#region tEraseMessage
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("EraseMessage", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tEraseMessageIntput
	{
		
		private string dmIDField;
		
		private bool dmIncomingField;

		public string dmID
		{
			get
			{
				return this.dmIDField;
			}
			set
			{
				this.dmIDField = value;
			}
		}

		public bool dmIncoming
		{
			get
			{
				return this.dmIncomingField;
			}
			set
			{
				this.dmIncomingField = value;
			}
		}
	}
	#endregion

	#region tEraseMessageOutput
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("EraseMessageResponse", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tEraseMessageOutput
	{
		
		private tStatus dmStatusField;

		public tStatus dmStatus
		{
			get
			{
				return this.dmStatusField;
			}
			set
			{
				this.dmStatusField = value;
			}
		}
	}
	#endregion

	#region tResignDocInput
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("Re-signISDSDocument", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tResignDocInput
	{
		
		private byte[] dmDocField;

		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
		public byte[] dmDoc
		{
			get
			{
				return this.dmDocField;
			}
			set
			{
				this.dmDocField = value;
			}
		}
	}
	#endregion

	#region tResignDocOutput
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://isds.czechpoint.cz/v20")]
	[System.Xml.Serialization.XmlRootAttribute("Re-signISDSDocumentResponse", Namespace = "http://isds.czechpoint.cz/v20", IsNullable=false)]
	public class tResignDocOutput
	{
		
		private byte[] dmResultDocField;
		
		private System.DateTime dmValidToField;
		
		private bool dmValidToFieldSpecified;
		
		private tStatus dmStatusField;

		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
		public byte[] dmResultDoc
		{
			get
			{
				return this.dmResultDocField;
			}
			set
			{
				this.dmResultDocField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(DataType="date")]
		public System.DateTime dmValidTo
		{
			get
			{
				return this.dmValidToField;
			}
			set
			{
				this.dmValidToField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool dmValidToSpecified
		{
			get
			{
				return this.dmValidToFieldSpecified;
			}
			set
			{
				this.dmValidToFieldSpecified = value;
			}
		}

		public tStatus dmStatus
		{
			get
			{
				return this.dmStatusField;
			}
			set
			{
				this.dmStatusField = value;
			}
		}
	}
	#endregion

	public class GtFileSupport
	{
		public static tFilesArrayDmFile[] AddFile(tFilesArrayDmFile[] destiny, tFilesArrayDmFile file)
		{
			if (destiny == null)
			{ destiny = new tFilesArrayDmFile[] { file }; }
			else
			{
				Array.Resize(ref destiny, destiny.Length + 1);
				destiny[destiny.Length - 1] = file;
			}
			return destiny;
		}
		/// <summary>
		/// Kontrola stradatelnosti neulozeneho souboru na disk
		/// </summary>
		/// <param name="file">Jeden ze souboru v poli dmFile dle ISDS</param>
		public static bool CanSaveToBinaryFile(tFilesArrayDmFile file)
		{
			bool subresult = false;
			if (file != null && file.Item != null)
			{
				if (file.Item is byte[])
				{
					if ((file.Item as byte[]).Length > 0) subresult = true;
				}
				else if (file.Item is FileStream)
				{
					if ((file.Item as FileStream).Length > 0) subresult = true;
				}
			}
			return subresult;
		}

		/// <summary>
		/// Ulozeni obsahu souboru do zadaneho filename
		/// - podpora pro byte[] nebo FileStream
		/// </summary>
		/// <param name="file">definice 1 souboru v DataStore poli tFilesArrayDmFile ISDS</param>
		/// <param name="filename">cesta k filen kam chceme ulozit obsah souboru</param>
		/// <returns>Vracime TRUE nebo FALSE jako uspech ulozeni/neulozeni </returns>
		public static bool SaveBinaryFile(tFilesArrayDmFile file, string filename)
		{
			bool subresult = false;

			if (CanSaveToBinaryFile(file))
			{
				// odstraneni stejnojmenne
				if (File.Exists(filename)) { File.Delete(filename); }

				//ulozeni tvz vlastniho souboru na disk
				if (file.Item is byte[])
				{
					using (FileStream destinyfs = new FileStream(filename, FileMode.CreateNew, FileAccess.ReadWrite))
					{
						destinyfs.Write((byte[])(file.Item), 0, (file.Item as byte[]).Length);
					}
					subresult = File.Exists(filename);
				}
				else if (file.Item is FileStream)
				{
					FileStream sourcefs = (FileStream)file.Item; // stream patri zprave, nezavirat
					{
						using (FileStream destinyfs = new FileStream(filename, FileMode.CreateNew, FileAccess.ReadWrite))
						{
							sourcefs.Position = 0;
							sourcefs.Seek(0, SeekOrigin.Begin);
                            sourcefs.CopyTo(destinyfs);
						}
						subresult = File.Exists(filename);
					}
				}
            }

			return subresult;
		}

		/// <summary>
		/// Nacteni obsahu souboru do pole byte[]
		/// </summary>
		/// <param name="filename">fyzicky soubor pro nacist</param>
		/// <returns>obsah souboru, pripadne null</returns>
		public static byte[] LodaFileContent(string filename)
		{
			byte[] data = null;
			if (File.Exists(filename))
			{
				using (FileStream fs = File.OpenRead(filename))
				{
					if (fs.Length > 0)
					{
						data = new byte[fs.Length];
						fs.Seek(0, SeekOrigin.Begin);
						fs.Read(data, 0, (int)fs.Length);
					}
				}
			}
			return data;
		}

		/// <summary>
		/// Nacteni obsahu dataStream do pole byte[]
		/// </summary>
		private byte[] GetBytes(Stream source)
		{
			byte[] data = new byte[source.Length];
			source.Seek(0, SeekOrigin.Begin);
			source.Read(data, 0, (int)source.Length);
			return data;
		}

		public static bool BytesToFile(byte[] data, string filename)
		{
			// smazu existujici soubor
			if (File.Exists(filename)) { File.Delete(filename); }
			// zapisi soubor..
			using (FileStream destinyfs = new FileStream(filename, FileMode.CreateNew, FileAccess.ReadWrite))
			{
				destinyfs.Write(data, 0, data.Length);
			}
			return File.Exists(filename);
		}

		public static bool SaveB64ToFile(string b64, string filename)
		{
			return BytesToFile(Convert.FromBase64String(b64), filename);
		}

		public static tFilesArrayDmFile CreateFile(string FileDescr, string ParentId, tFilesArrayDmFileDmFileMetaType MetaType, string FileFormat, string MimeType, string FileName)
		{
			return CreateFile(FileDescr, ParentId, MetaType, FileFormat, MimeType, LodaFileContent(FileName));
		}
		public static tFilesArrayDmFile CreateFile(string FileDescr, string ParentId, tFilesArrayDmFileDmFileMetaType MetaType, string FileFormat, string MimeType, object Content)
		{
			return new tFilesArrayDmFile() { dmFileDescr = FileDescr, dmFileGuid = Guid.NewGuid().ToString(), dmUpFileGuid = ParentId, dmFileMetaType = MetaType, dmFormat = FileFormat, dmMimeType = MimeType, Item = Content };
		}

		/// <summary>
		/// Nalezne souborovy retezec pomoci Id v dmFileGuid
		/// </summary>
		public static tFilesArrayDmFile GetFileById(tReturnedMessage DataMessage, string fileID)
		{
			tFilesArrayDmFile subresult = null;
			if (fileID != null && fileID.Trim().Length > 0
				&& DataMessage != null
				&& DataMessage.dmDm != null
				&& DataMessage.dmDm.dmFiles != null)
			{
				foreach (tFilesArrayDmFile onefile in DataMessage.dmDm.dmFiles)
				{
					if (onefile.dmFileGuid == fileID) { subresult = onefile; break; }
				}
			}
			return subresult;
		}

		public static tFilesArrayDmFile GetFileByParentId(tReturnedMessage DataMessage, string ParentFileID)
		{
			tFilesArrayDmFile subresult = null;
			if (ParentFileID != null && ParentFileID.Trim().Length > 0
				&& DataMessage != null
				&& DataMessage.dmDm != null
				&& DataMessage.dmDm.dmFiles != null)
			{
				foreach (tFilesArrayDmFile onefile in DataMessage.dmDm.dmFiles)
				{
					if (onefile.dmUpFileGuid == ParentFileID) { subresult = onefile; break; }
				}
			}
			return subresult;
		}

		/// <summary>
        /// Nalezne mimetype podle pripony souboru.
        /// </summary>
        public static string GetMimeType(System.IO.FileInfo info)
        {
            string subresult = string.Empty;
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(info.Extension);
            if (key != null)
            {
                subresult = (string)key.GetValue("Content Type", string.Empty);
                key.Close();
            }
            return subresult;
        }

		/// <summary>
		/// Nalezne extension podle predaneho mimetype
		/// </summary>
		public static string GetExtension(string mimetype)
		{
			string subresult = string.Empty; // obsahem by mela byt extenze  napr. .mdc
			if (mimetype != null && mimetype.Length > 0)
			{
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("MIME\\DataBase\\Content Type\\" + mimetype);
				if (key != null) { subresult = (string)key.GetValue("Extension", string.Empty); key.Close(); }
			}
			return subresult;
		}

		/// <summary>
		/// Nacteni obsahu souboru filename z filesystemu zpet do pole byte[]
		/// </summary>
		public static byte[] FileToArray(string filename)
		{
			return LodaFileContent(filename);
		}

		/// <summary>
		/// Naalezne dle mimetype v tFilesArrayDmFile temporary soubor s nalezenym jmenem
		/// </summary>
		public static string GenerateTempfFileName(tFilesArrayDmFile file)
		{
			string subresult = Path.GetTempFileName(); //dostanu jmeno s extenzi typu TMP
			string ext = GetExtension(file.dmMimeType); // obsahem by mela byt extenze
			if (ext == String.Empty)
			{
				string[] ext_in_filename = file.dmFileDescr.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
				if (ext_in_filename.Length > 1)
					ext = ext_in_filename[ext_in_filename.Length - 1];
			}
			if (ext != String.Empty)
			{
				if (!ext.StartsWith(".")) { ext = "." + ext; }
				File.Delete(subresult); // prazdny soubor .tmp uz neni potreba
				return subresult + ext;
			}
			else
			{
				return subresult;
			}
		}
		/// <summary>
		/// Vytvori jmeno temporary souboru s predanou priponou
		/// </summary>
		public static string GenerateTempfFileName(string extension)
		{
			string subresult = Path.GetTempFileName(); //dostanu jmeno s extenzi typu TMP
			if (!String.IsNullOrEmpty(extension)) { File.Delete(subresult); } // prazdny soubor .tmp uz neni potreba
			return subresult + extension;
		}
	}

	/// <summary>
	/// Prekodovani DataBoxu na pouzivany typ DataStore
	/// </summary>
	public class GtDbType
	{
		/// <summary>
		/// Transformace na dbType
		/// </summary>
		public static int GetNum(tDbType enumerat)
		{
			if (enumerat == tDbType.FO) { return (int)GdDataSource.FO; }
			else if (enumerat == tDbType.PFO) { return (int)GdDataSource.PFO; }
			else if (enumerat == tDbType.PFO_ADVOK) { return (int)GdDataSource.PFO_advokat; }
			else if (enumerat == tDbType.PFO_DANPOR) { return (int)GdDataSource.PFO_danpor; }
			else if (enumerat == tDbType.PFO_INSSPR) { return (int)GdDataSource.PFO_insspr; }
			else if (enumerat == tDbType.PO) { return (int)GdDataSource.PO; }
			else if (enumerat == tDbType.PO_ZAK) { return (int)GdDataSource.PO_zaklad; }
			else if (enumerat == tDbType.PO_REQ) { return (int)GdDataSource.PO_req; }
			else if (enumerat == tDbType.OVM) { return (int)GdDataSource.OVM; }
			else if (enumerat == tDbType.OVM_NOTAR) { return (int)GdDataSource.OVM_notar; }
			else if (enumerat == tDbType.OVM_EXEKUT) { return (int)GdDataSource.OVM_exekut; }
			else if (enumerat == tDbType.OVM_REQ) { return (int)GdDataSource.OVM_req; }
			else if (enumerat == tDbType.OVM_FO) { return (int)GdDataSource.OVM_FO; }
			else if (enumerat == tDbType.OVM_PFO) { return (int)GdDataSource.OVM_PFO; }
			else if (enumerat == tDbType.OVM_PO) { return (int)GdDataSource.OVM_PO; }
			else if (enumerat == tDbType.PFO_AUDITOR) { return (int)GdDataSource.PFO_auditor; }
			else if (enumerat == tDbType.PFO_ZNALEC) { return (int)GdDataSource.PFO_znalec; }
			else if (enumerat == tDbType.PFO_TLUMOCNIK) { return (int)GdDataSource.PFO_tlumocnik; }
			else if (enumerat == tDbType.PFO_REQ) { return (int)GdDataSource.PFO_req; }
			else if (enumerat == tDbType.PFO_ARCH) { return (int)GdDataSource.PFO_archivar; }
			else if (enumerat == tDbType.PFO_AIAT) { return (int)GdDataSource.PFO_iaat; }
			else if (enumerat == tDbType.PFO_AZI) { return (int)GdDataSource.PFO_azi; }
			else
				throw new System.Exception("Unknown type of input tDbType");
		}
		public static int GetNum(tDbType? enumerat, int defaultvalue)
		{
			if (enumerat == tDbType.FO) { return (int)GdDataSource.FO; }
			else if (enumerat == tDbType.PFO) { return (int)GdDataSource.PFO; }
			else if (enumerat == tDbType.PFO_ADVOK) { return (int)GdDataSource.PFO_advokat; }
			else if (enumerat == tDbType.PFO_DANPOR) { return (int)GdDataSource.PFO_danpor; }
			else if (enumerat == tDbType.PFO_INSSPR) { return (int)GdDataSource.PFO_insspr; }
			else if (enumerat == tDbType.PO) { return (int)GdDataSource.PO; }
			else if (enumerat == tDbType.PO_ZAK) { return (int)GdDataSource.PO_zaklad; }
			else if (enumerat == tDbType.PO_REQ) { return (int)GdDataSource.PO_req; }
			else if (enumerat == tDbType.OVM) { return (int)GdDataSource.OVM; }
			else if (enumerat == tDbType.OVM_NOTAR) { return (int)GdDataSource.OVM_notar; }
			else if (enumerat == tDbType.OVM_EXEKUT) { return (int)GdDataSource.OVM_exekut; }
			else if (enumerat == tDbType.OVM_REQ) { return (int)GdDataSource.OVM_req; }
			else if (enumerat == tDbType.OVM_FO) { return (int)GdDataSource.OVM_FO; }
			else if (enumerat == tDbType.OVM_PFO) { return (int)GdDataSource.OVM_PFO; }
			else if (enumerat == tDbType.OVM_PO) { return (int)GdDataSource.OVM_PO; }
			else if (enumerat == tDbType.PFO_AUDITOR) { return (int)GdDataSource.PFO_auditor; }
			else if (enumerat == tDbType.PFO_ZNALEC) { return (int)GdDataSource.PFO_znalec; }
			else if (enumerat == tDbType.PFO_TLUMOCNIK) { return (int)GdDataSource.PFO_tlumocnik; }
			else if (enumerat == tDbType.PFO_REQ) { return (int)GdDataSource.PFO_req; }
			else if (enumerat == tDbType.PFO_ARCH) { return (int)GdDataSource.PFO_archivar; }
			else if (enumerat == tDbType.PFO_AIAT) { return (int)GdDataSource.PFO_iaat; }
			else if (enumerat == tDbType.PFO_AZI) { return (int)GdDataSource.PFO_azi; }
			else
				return defaultvalue;
		}

		/// <summary>
		/// Prevod cislovneho typu zdroje dat na enum.
		/// </summary>
		public static tDbType GetEnum(int num)
		{
			if (num == (int)GdDataSource.FO) { return tDbType.FO; }
			else if (num == (int)GdDataSource.PFO) { return tDbType.PFO; }
			else if (num == (int)GdDataSource.PFO_advokat) { return tDbType.PFO_ADVOK; }
			else if (num == (int)GdDataSource.PFO_danpor) { return tDbType.PFO_DANPOR; }
			else if (num == (int)GdDataSource.PFO_insspr) { return tDbType.PFO_INSSPR; }
			else if (num == (int)GdDataSource.PO) { return tDbType.PO; }
			else if (num == (int)GdDataSource.PO_zaklad) { return tDbType.PO_ZAK; }
			else if (num == (int)GdDataSource.PO_req) { return tDbType.PO_REQ; }
			else if (num == (int)GdDataSource.OVM) { return tDbType.OVM; }
			else if (num == (int)GdDataSource.OVM_notar) { return tDbType.OVM_NOTAR; }
			else if (num == (int)GdDataSource.OVM_exekut) { return tDbType.OVM_EXEKUT; }
			else if (num == (int)GdDataSource.OVM_req) { return tDbType.OVM_REQ; }
			else if (num == (int)GdDataSource.OVM_FO) { return tDbType.OVM_FO; }
			else if (num == (int)GdDataSource.OVM_PFO) { return tDbType.OVM_PFO; }
			else if (num == (int)GdDataSource.OVM_PO) { return tDbType.OVM_PO; }
			else if (num == (int)GdDataSource.PFO_auditor) { return tDbType.PFO_AUDITOR; }
			else if (num == (int)GdDataSource.PFO_znalec) { return tDbType.PFO_ZNALEC; }
			else if (num == (int)GdDataSource.PFO_tlumocnik) { return tDbType.PFO_TLUMOCNIK; }
			else if (num == (int)GdDataSource.PFO_req) { return tDbType.PFO_REQ; }
			else if (num == (int)GdDataSource.PFO_archivar) { return tDbType.PFO_ARCH; }
			else if (num == (int)GdDataSource.PFO_iaat) { return tDbType.PFO_AIAT; }
			else if (num == (int)GdDataSource.PFO_azi) { return tDbType.PFO_AZI; }
			else
				throw new System.Exception("Unknown type of input number");
		}

		public static tDbType? GetEnumNullable(int num)
		{
			if (num == (int)GdDataSource.FO) { return tDbType.FO; }
			else if (num == (int)GdDataSource.PFO) { return tDbType.PFO; }
			else if (num == (int)GdDataSource.PFO_advokat) { return tDbType.PFO_ADVOK; }
			else if (num == (int)GdDataSource.PFO_danpor) { return tDbType.PFO_DANPOR; }
			else if (num == (int)GdDataSource.PFO_insspr) { return tDbType.PFO_INSSPR; }
			else if (num == (int)GdDataSource.PO) { return tDbType.PO; }
			else if (num == (int)GdDataSource.PO_zaklad) { return tDbType.PO_ZAK; }
			else if (num == (int)GdDataSource.PO_req) { return tDbType.PO_REQ; }
			else if (num == (int)GdDataSource.OVM) { return tDbType.OVM; }
			else if (num == (int)GdDataSource.OVM_notar) { return tDbType.OVM_NOTAR; }
			else if (num == (int)GdDataSource.OVM_exekut) { return tDbType.OVM_EXEKUT; }
			else if (num == (int)GdDataSource.OVM_req) { return tDbType.OVM_REQ; }
			else if (num == (int)GdDataSource.OVM_FO) { return tDbType.OVM_FO; }
			else if (num == (int)GdDataSource.OVM_PFO) { return tDbType.OVM_PFO; }
			else if (num == (int)GdDataSource.OVM_PO) { return tDbType.OVM_PO; }
			else if (num == (int)GdDataSource.PFO_auditor) { return tDbType.PFO_AUDITOR; }
			else if (num == (int)GdDataSource.PFO_znalec) { return tDbType.PFO_ZNALEC; }
			else if (num == (int)GdDataSource.PFO_tlumocnik) { return tDbType.PFO_TLUMOCNIK; }
			else if (num == (int)GdDataSource.PFO_req) { return tDbType.PFO_REQ; }
			else if (num == (int)GdDataSource.PFO_archivar) { return tDbType.PFO_ARCH; }
			else if (num == (int)GdDataSource.PFO_iaat) { return tDbType.PFO_AIAT; }
			else if (num == (int)GdDataSource.PFO_azi) { return tDbType.PFO_AZI; }
			else
				return null;
		}
	}

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = Telvovio.General.GResources.GetResourceManagerBase("Telvovio.Support.DataMessage.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
