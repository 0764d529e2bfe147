/*
 * Holds one product code's client details, module permissions and validity dates, and converts
 * them to and from an XML string. toString writes the document with ConstantValue.DTD_PRODUCTCODE
 * embedded as its DOCTYPE. fromXML first validates the text against that DTD and then reads each
 * field back, so both must follow the DTD's element order. addModulePermission keeps moduleID
 * unique in the list. imageLogo is not serialised, and every failure inside fromXML returns null
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Globalization;
using System.Drawing;
using DllProductCodeGenerator.Defines;

namespace DllProductCodeGenerator
{
    /// <summary>
    /// Summary description for ProductCode.
    /// </summary>
    public class ProductCode
    {
        #region ProductCode class variables

        /// <summary>
        /// Tên
        /// </summary>
        private string _firstName;
        /// <summary>
        /// Họ đệm
        /// </summary>
        private string _lastName;

        private string _userID;
        /// <summary>
        /// Cơ quan, tổ chức
        /// </summary>
        private string _company;
        /// <summary>
        /// Địa chỉ
        /// </summary>
        private string _address;
        /// <summary>
        /// Thành phố 
        /// </summary>
        private string _city;
        /// <summary>
        /// Đất nước
        /// </summary>
        private string _country;
        /// <summary>
        /// Số Phone
        /// </summary>
        private string _telephone;
        /// <summary>
        /// Số Fax
        /// </summary>
        private string _fax;
        /// <summary>
        /// Ngày hết hạn
        /// </summary>
        private DateTime _expiredDate;
        /// <summary>
        /// Ngày có hiệu lực
        /// </summary>
        private DateTime _issuedDate;
        /// <summary>
        /// Logo
        /// </summary>
        private string _logo;
        /// <summary>
        /// Written and read as plain text alongside logo; nothing here interprets it.
        /// </summary>
        private string _logoType;

		private string _website;
		private string _email;
        /// <summary>
        /// Quận huyện
        /// </summary>
		private string _district;


        /// <summary>
        /// phân biệt key trial và key không thời hạn
        /// Trial: ProductCodeTypes.KEY_TRIAL (0)
        /// Unlimited: ProductCodeTypes.KEY_UN_LIMITED (1)
        /// </summary>
		private string _keyType;

        /// <summary>
        /// phiên bản
        /// </summary>
        private string _version;
		/// <summary>
		/// ProductCodeTypes defines "0" and "1" for this field, but any string is stored and
		/// serialised unchanged.
		/// </summary>
		private string _warranty;
        
        /// <summary>
        /// Not part of the XML. ProductCodeService.decode fills it from the logo string after
        /// decoding.
        /// </summary>
        private Image _imageLogo;
		private string _serialNumber;
		#endregion
        /// <summary>
        /// List Module Permission
        /// </summary>
		private List<ModulePermission> _modulePermissionList;   	
      
      #region Get/Set method for ModulePermission fields
		/// <summary>
		/// Every string starts as "" so toString never passes null to WriteString. Both dates start
		/// at DateTime.MinValue, and the module list is empty.
		/// </summary>
		public ProductCode()
		{
			_firstName = "";
			_lastName = "";
			_userID = "";
			_company = "";
			_address = "";
			_city = "";
			_country = "";
			_telephone = "";
			_fax = "";
			_expiredDate = new DateTime ();
			_issuedDate = new DateTime ();
			_logo = "";
			_logoType = "";
			_website = "";
			_email = "";
            _district = "";
			_keyType = "";
			_version = "";
			_warranty = "";
            _imageLogo = null;
			_serialNumber = "";
			_modulePermissionList = new List<ModulePermission>();
		}
      
		public string serialNumber
		{
			get
			{
				return this._serialNumber;
			}
			set
			{
				this._serialNumber = value;
			}
		}

		
		public string warranty
		{
			get
			{
				return this._warranty;
			}
			set
			{
				this._warranty = value;
			}
		}
		
		public string version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

        /// <summary>
        /// phân biệt key trial và key không thời hạn
        /// Trial: ProductCodeTypes.KEY_TRIAL (0)
        /// Unlimited: ProductCodeTypes.KEY_UN_LIMITED (1)
        /// </summary>		
        public string keyType
		{
			get
			{
				return _keyType;
			}
			set
			{
				_keyType = value;
			}
		}
      
        /// <summary>
        /// Set only by callers such as ProductCodeService.decode; toString ignores it, so it does
        /// not survive encoding.
        /// </summary>
        public Image imageLogo
        {
            get
            {
                return this._imageLogo;
            }
            set
            {
                this._imageLogo = value;
            }
        }

        /// <summary>
        /// Quận, huyện
        /// </summary>
		public string district
		{
			get
			{
				return _district;
			}
			set
			{
				_district = value;
			}
		}
      
		public string email
		{
			get
			{
				return _email;
			}
			set
			{
				_email = value;
			}
		}
      
		public string website
		{
			get
			{
				return _website;
			}
			set
			{
				_website = value;
			}
		}
		/// <summary>
		/// Holds logo bytes converted to text by RSAUtilities.encodeLogo; ProductCodeService.decode
		/// turns it back into bytes.
		/// </summary>
		public string logo
		{
			get
			{
				return this._logo;
			}
			set
			{
				this._logo = value;
			}
		}

		public string logoType
		{
			get
			{
				return this._logoType;
			}
			set
			{
				this._logoType = value;
			}
		}
		public string firstName
		{
			get
			{
				return this._firstName;
			}
			set
			{
				_firstName = value;
			}
		}

		public string lastName
		{
			get
			{
				return this._lastName;
			}
			set
			{
				_lastName = value;
			}
		}

		public string userID
		{
			get
			{
				return _userID;
			}
			set
			{
				_userID = value;
			}
		}

		public string company
		{
			get
			{
				return _company;
			}
			set
			{
				_company = value;
			}
		}
      
		public string address
		{
			get
			{
				return _address;
			}
			set
			{
				_address = value;
			}
		}
		public string city
		{
			get
			{
				return _city;
			}
			set
			{
				_city = value;
			}
		}
		public string country
		{
			get
			{
				return _country;
			}
			set
			{
				_country = value;
			}
		}

      
		public string telephone
		{
			get
			{
				return _telephone;
			}
			set
			{
                this._telephone = value;                       
			}
		}

		public string fax
		{
			get
			{
				return _fax;
			}
			set
			{
				_fax = value;
			}
		}
      
		public DateTime expiredDate
		{
			get
			{
				return _expiredDate;
			}
			set
			{
				_expiredDate = value;
			}
		}

		public DateTime issuedDate
		{
			get
			{
				return _issuedDate;
			}
			set
			{
				_issuedDate = value;
			}
		}

		

		/// <summary>
		/// The setter stores the given list as is, so it skips the duplicate-ID check that
		/// addModulePermission applies.
		/// </summary>
		public List<ModulePermission> modulePermissionList
		{
			get
			{
				return _modulePermissionList;
			}
			set
			{
				_modulePermissionList = value;
			}
		}
		#endregion		
        
      
		/// <summary>
		/// Linear, case-sensitive comparison of moduleID strings. For example, "A1" and "a1" count
		/// as different modules.
		/// </summary>
		public bool checkExistsModulePermission(string sIdModule)
		{
			for(int i=0;i < _modulePermissionList.Count; i++)
			{
				if (sIdModule == _modulePermissionList[i].moduleID)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns false for null or for an ID already present. For example, adding ID "M1" twice
		/// stores only the first entry and returns false the second time.
		/// </summary>
		public bool addModulePermission(ModulePermission modulePermission)
		{
			if (modulePermission == null)
			{
				return false;
			}
			if (checkExistsModulePermission(modulePermission.moduleID) == false )
			{
				_modulePermissionList.Add(modulePermission);
				return true;
			}
			return false;
		}
      
		/// <summary>
		/// Removes only the first entry whose moduleID matches and returns true. It returns false
		/// if none matches.
		/// </summary>
		public bool removeModulePermission(string sIdModule)
		{
			for(int i=0;i<_modulePermissionList.Count; i++)
			{
				if (sIdModule == _modulePermissionList[i].moduleID)
				{
					_modulePermissionList.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the stored instance itself, so changing its fields changes the list entry.
		/// Returns null when no ID matches.
		/// </summary>
		public ModulePermission findModulePermission(string sIdModule)
		{
			for(int i=0;i < _modulePermissionList.Count; i++)
			{
				if (sIdModule == _modulePermissionList[i].moduleID)
				{
					return _modulePermissionList[i];
				}
			}
			return null;
		}
      
		/// <summary>
		/// Builds the XML in a StringWriter. Element order follows DTD_PRODUCTCODE exactly, because
		/// fromXML rejects any other order.
		/// </summary>
		public string toString()
		{
			//get xml doc string
			System.IO.StringWriter xmlDOC = new System.IO.StringWriter();

			XmlTextWriter xmlWriter = new XmlTextWriter(xmlDOC);

			if (xmlWriter == null) return null;
			xmlWriter.WriteStartDocument();
            // The DTD goes in as an internal subset with no public or system ID, so the document
            // carries its own schema and validation needs no external file.
            xmlWriter.WriteDocType(ConstantValue.NAME_PRODUCTCODE, null, null, ConstantValue.DTD_PRODUCTCODE);
			
			xmlWriter.WriteStartElement("ProductCode");  
			xmlWriter.WriteStartElement("ClientInfomation");
			// An empty namespace argument keeps the element unqualified, as the DTD expects.
			xmlWriter.WriteStartElement("FirstName","");
			xmlWriter.WriteString(_firstName);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("LastName","");
			xmlWriter.WriteString(_lastName);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("UserID","");
			xmlWriter.WriteString(_userID);
			xmlWriter.WriteEndElement();                                             
			xmlWriter.WriteStartElement("Company","");
			xmlWriter.WriteString(_company);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Address","");
			xmlWriter.WriteString(_address);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("City","");
			xmlWriter.WriteString(_city);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Country","");
			xmlWriter.WriteString(_country);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Telephone","");
			xmlWriter.WriteString(_telephone);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Fax","");
			xmlWriter.WriteString(_fax);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Logo","");
			xmlWriter.WriteString(_logo);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("LogoType","");
			xmlWriter.WriteString(_logoType);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Website","");
			xmlWriter.WriteString(_website);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Email","");
			xmlWriter.WriteString(_email);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("District","");
			xmlWriter.WriteString(_district);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("KeyType","");
			xmlWriter.WriteString(_keyType);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Version","");
			xmlWriter.WriteString(_version);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("Warranty","");
			xmlWriter.WriteString(_warranty);
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("SerialNumber","");
			xmlWriter.WriteString(_serialNumber);
			xmlWriter.WriteEndElement();
			// Closes ClientInfomation before ModulePermissions opens, giving the sibling order the
			// DTD requires.
			xmlWriter.WriteEndElement();
			// With an empty list this writes an empty ModulePermissions, which fails the DTD's
			// (Module)+ rule on decode.
			xmlWriter.WriteStartElement("ModulePermissions","");
			for(int i=0;i<_modulePermissionList.Count;i++)
			{
				xmlWriter.WriteStartElement("Module","");
                xmlWriter.WriteStartElement("ModuleName", "");
                xmlWriter.WriteString(_modulePermissionList[i].moduleName);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("ModuleID", "");
                xmlWriter.WriteString(_modulePermissionList[i].moduleID);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("Permission", "");
                // bool.ToString yields "True" or "False"; fromXML upper-cases the text before
                // parsing it back.
                xmlWriter.WriteString(_modulePermissionList[i].permission.ToString());
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
			}
            xmlWriter.WriteEndElement();

            // Dates are written in fr-FR's general pattern, day/month/year with 24-hour time to
            // the second, so fractions of a second are lost. fromXML parses with the same culture,
            // so changing DATEFORMAT breaks dates in codes already issued.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(ConstantValue.DATEFORMAT);			
			xmlWriter.WriteStartElement("ValidDate","");
			xmlWriter.WriteStartElement("IssuedDate","");
            xmlWriter.WriteString(_issuedDate.ToString(culture));
			xmlWriter.WriteEndElement();
			xmlWriter.WriteStartElement("ExpiredDate","");
            xmlWriter.WriteString(_expiredDate.ToString(culture));
			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndElement();

			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndDocument();
			
			// Closing flushes the writer; reading xmlDOC before this could return incomplete text.
			xmlWriter.Close();
			return xmlDOC.ToString();
		}
      
		/// <summary>
		/// Returns true only if the whole text parses and satisfies its embedded DTD. fromXML
		/// guarantees the input is not null before calling.
		/// </summary>
		private bool isValidXML(string sXmlProductcode)
		{
			bool result = true;
			if (sXmlProductcode == null)
			{
				result = false;
			}
			System.IO.StringReader strReader = new System.IO.StringReader(sXmlProductcode);
		
			XmlTextReader xmlReader = new XmlTextReader(strReader);
			// With no resolver, no external entities or DTD files are fetched; the internal subset
			// still drives validation.
			xmlReader.XmlResolver = null;
			XmlValidatingReader valiReader = new XmlValidatingReader(xmlReader);
			valiReader.XmlResolver = null;
			// Without a ValidationEventHandler, a DTD violation surfaces as an XmlSchemaException
			// from Read, which the catch below turns into false.
			valiReader.ValidationType = ValidationType.DTD;
			try
			{
				// Reading to the end is what performs validation; any malformed or out-of-order
				// element throws during this loop.
				while (valiReader.Read()){}
			}
			catch (XmlSchemaException )
			{
				result = false;
			}
			catch(Exception )
			{
				result = false;
			}
			valiReader.Close();
		
			return result;
		}

      	
		/// <summary>
		/// Check for valid date format
		/// </summary>
		/// <param name="dateString"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		private bool isValidDate(string dateString, System.Globalization.CultureInfo culture)        
		{
			// Tries a real conversion with the given culture, and any exception from
			// Convert.ToDateTime counts as invalid.
			bool result = true;
			try
			{
				Convert.ToDateTime(dateString, culture);
			}
			catch(Exception)
			{
				result = false;
			}
			return result;
		}
      
		/// <summary>
		/// change XML string to ProductCode
		/// </summary>
		/// <param name="sXmlProductcode"></param>
		/// <returns></returns>
		static public ProductCode fromXML(string sXmlProductcode)
		{

			if (sXmlProductcode == null)
			{
				return null;
			}
			// Created before validation because isValidXML and isValidDate are instance methods.
			ProductCode productCode = new ProductCode();
		
			try
			{
				// Validation runs first, so the field reads below can rely on every required
				// element existing.
				if((productCode.isValidXML(sXmlProductcode)==false))
				{
					return null;
				}

				else
				{
					XmlDocument doc = new XmlDocument();
					// Kept null so loading does not try to resolve external resources.
					doc.XmlResolver = null;
					#region doc.load
                    
					try
					{
						doc.LoadXml(sXmlProductcode);
					}
					catch (XmlException) 
					{
						return null;
					} 
					#endregion 
           	
					System.Xml.XmlElement root = doc.DocumentElement;
					#region ClientInfomation
					System.Xml.XmlNodeList clientinfoList;
					// Searches the whole document. The DTD allows exactly one ClientInfomation, so
					// the loop body runs once.
					clientinfoList = root.SelectNodes("//ClientInfomation");
					foreach(System.Xml.XmlNode node in clientinfoList)
					{
						// The indexer returns the first child element with that name. The DTD
						// guarantees each of these 18 children is present.
						productCode.firstName = node["FirstName"].InnerText;
						productCode.lastName = node["LastName"].InnerText;
						productCode.userID = node["UserID"].InnerText;
						productCode.company = node["Company"].InnerText;
						productCode.address = node["Address"].InnerText;
						productCode.city = node["City"].InnerText;
						productCode.country = node["Country"].InnerText;
						productCode.telephone =node["Telephone"].InnerText; 
						productCode.fax = node["Fax"].InnerText;
						productCode.logo = node["Logo"].InnerText;
						productCode.logoType = node["LogoType"].InnerText;
						productCode.website = node["Website"].InnerText;
						productCode.email = node["Email"].InnerText;
						productCode.district = node["District"].InnerText;
						productCode.keyType = node["KeyType"].InnerText;
						productCode.version = node["Version"].InnerText;
						productCode.warranty = node["Warranty"].InnerText;
						productCode.serialNumber = node["SerialNumber"].InnerText;
					}
			
					#endregion
           
					System.Xml.XmlNodeList modulePermissionsList;
					modulePermissionsList = root.SelectNodes("//ModulePermissions");
					// This outer loop runs once per ClientInfomation node, which is once for valid
					// input. Inside it, every Module anywhere in the document is read.
					foreach(System.Xml.XmlNode node in clientinfoList)
					{
						System.Xml.XmlNodeList moduleList;
						moduleList = root.SelectNodes("//Module");
						foreach(System.Xml.XmlNode moduleNode in moduleList)
						{
							ModulePermission modulePermission = new ModulePermission();
							modulePermission.moduleName = moduleNode["ModuleName"].InnerText;
							modulePermission.moduleID = moduleNode["ModuleID"].InnerText;
							// Upper-casing turns "True" into "TRUE", which Convert.ToBoolean
							// accepts. Any other text throws FormatException, and the outer catch
							// returns null.
							string sPermission = moduleNode["Permission"].InnerText.ToUpper();
							modulePermission.permission = Convert.ToBoolean(sPermission); 
							// A Module whose ModuleID repeats an earlier one is dropped silently.
							productCode.addModulePermission(modulePermission);

						}
				
					}

                    //überprüfen ob Format gültig
                    System.Xml.XmlNodeList validDateList;
					validDateList = root.SelectNodes("//ValidDate");
                    System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(ConstantValue.DATEFORMAT);
                    foreach (System.Xml.XmlNode validDatenode in validDateList)
					{
						string sIssuedDate = validDatenode["IssuedDate"].InnerText;
                        // Date text that does not parse under fr-FR does not fail the decode; that
                        // date simply stays at DateTime.MinValue.
                        if (productCode.isValidDate(sIssuedDate, culture))
                        {
                            productCode.issuedDate = Convert.ToDateTime(sIssuedDate, culture);
                        }

						string sExpiredDate = validDatenode["ExpiredDate"].InnerText;
                        if (productCode.isValidDate(sExpiredDate, culture))
                        {
                            productCode.expiredDate = Convert.ToDateTime(sExpiredDate, culture);
                        }						       
					}
					
					
				}
			}
			catch(System.Xml.XPath.XPathException )
			{
				return null;
			}			
			catch ( Exception )
			{
				return null;
			}
			return productCode;
		}
		
	}// end of class
} // end of package
