/*
 * Shared names and schema for the product-code XML. DATEFORMAT is a culture name that ProductCode
 * uses both to format and to parse dates. DTD_PRODUCTCODE is embedded by ProductCode.toString as
 * the document's DOCTYPE, and isValidXML checks incoming text against it.
 */
namespace DllProductCodeGenerator
{
    /// <summary>
    /// Summary description for ConstantValue.
    /// </summary>
    public static class ConstantValue
    {
        /// <summary>
        /// date format
        /// </summary>
        public const string DATEFORMAT = "fr-FR";
        /// <summary>
        /// Name of product code
        /// </summary>
        public const string NAME_PRODUCTCODE = "ProductCode";
        public const string ELEMENT_COMMENT = "There are infomation of Company";
        /// <summary>
        /// Equals NAME_PRODUCTCODE. It is the root element and the DOCTYPE name, and both must
        /// match for DTD validation to pass.
        /// </summary>
        public const string ELEMENT_PRODUCTCODE = "ProductCode";
        /// <summary>
        /// Spelled ClientInfomation as it stands. The DTD, toString and fromXML's XPath all use
        /// this exact spelling, so changing it in one place only breaks the round trip.
        /// </summary>
        public const string ELEMENT_CLIENTINFORMATION = "ClientInfomation";
        public const string ELEMENT_FIRST_NAME = "FirstName";
        public const string ELEMENT_LAST_NAME = "LastName";
        public const string ELEMENT_USERID = "UserID";
        public const string ELEMENT_COMPANY = "Company";
        public const string ELEMENT_ADDRESS = "Address";
        public const string ELEMENT_CITY = "City";
        public const string ELEMENT_COUNTRY = "Country";
        public const string ELEMENT_TELEPHONE = "Telephone";
        public const string ELEMENT_FAX = "Fax";
        /// <summary>
        /// Children of this element are repeated Module entries, one per ModulePermission.
        /// </summary>
        public const string ELEMENT_MODULEPERMISSIONS = "ModulePermissions";
        public const string ELEMENT_MODULE = "Module";
        public const string ELEMENT_MODULENAME = "ModuleName";
        public const string ELEMENT_MODULEID = "ModuleID";
        public const string ELEMENT_PERMISSION = "Permission";
        /// <summary>
        /// Wraps IssuedDate and ExpiredDate, in that order.
        /// </summary>
        public const string ELEMENT_VALIDDATE = "ValidDate";
        public const string ELEMENT_ISSUEDDATE = "IssuedDate";
        public const string ELEMENT_EXPIREDDATE = "ExpiredDate";

        public const string ELEMENT_LOGO = "Logo";
        public const string ELEMENT_LOGOTYPE = "LogoType";
        public const string ELEMENT_WEBSITE = "Website";
        public const string ELEMENT_EMAIL = "Email";
        public const string ELEMENT_DISTRICT = "District";
        public const string ELEMENT_KEYTYPE = "KeyType";
        public const string ELEMENT_VERSION = "Version";
        public const string ELEMENT_WARRANTY = "Warranty";
        public const string ELEMENT_SERIALNUMBER = "SerialNumber";

        /// <summary>
        /// ProductCode must contain ClientInfomation, ModulePermissions and ValidDate in that
        /// order. ClientInfomation must contain its 18 text children in exactly the listed order.
        /// Because the validating reader enforces this order, a field added here must also be
        /// written at the same position by toString and read by fromXML, and codes issued without
        /// it will fail validation. (Module)+ requires at least one Module, so a product code with
        /// an empty module list fails validation.
        /// </summary>
        public const string DTD_PRODUCTCODE = "<!ELEMENT "
            + "ProductCode"
            + " "
            + "(ClientInfomation,ModulePermissions,ValidDate)"
            + ">"

            + "<!ELEMENT ClientInfomation "
                + "(FirstName,LastName,UserID,"
                + "Company,"
                + "Address,"
                + "City,Country,"
                + "Telephone,"
                + "Fax,"
                + "Logo,LogoType,Website,Email,"
                + "District,KeyType,Version,Warranty,SerialNumber)"
            + ">"

            + "<!ELEMENT FirstName (#PCDATA)>"
            + "<!ELEMENT LastName (#PCDATA)>"
            + "<!ELEMENT UserID (#PCDATA)>"
            + "<!ELEMENT Company (#PCDATA)>"
            + "<!ELEMENT Address (#PCDATA)>"
            + "<!ELEMENT City (#PCDATA)>"
            + "<!ELEMENT Country (#PCDATA)>"
            + "<!ELEMENT Telephone (#PCDATA)>"
            + "<!ELEMENT Fax (#PCDATA)>"

            + "<!ELEMENT Logo (#PCDATA)>"
            + "<!ELEMENT LogoType (#PCDATA)>"
            + "<!ELEMENT Website (#PCDATA)>"
            + "<!ELEMENT Email (#PCDATA)>"
            + "<!ELEMENT District (#PCDATA)>"
            + "<!ELEMENT KeyType (#PCDATA)>"
            + "<!ELEMENT Version (#PCDATA)>"
            + "<!ELEMENT Warranty (#PCDATA)>"
            + "<!ELEMENT SerialNumber (#PCDATA)>"

            + "<!ELEMENT ModulePermissions (Module)+>"
            + "<!ELEMENT Module (ModuleName,ModuleID,Permission)>"
            + "<!ELEMENT ModuleName (#PCDATA)>"
            + "<!ELEMENT ModuleID (#PCDATA)>"
            + "<!ELEMENT Permission (#PCDATA)>"

            + "<!ELEMENT ValidDate (IssuedDate,ExpiredDate)>"
            + "<!ELEMENT IssuedDate (#PCDATA)>"
            + "<!ELEMENT ExpiredDate (#PCDATA)>";

        /// <summary>
        /// RSAUtilities.generateKeyPair puts this value in both publicKey and privateKey, so every
        /// encode and decode that does not receive a KeyPair uses it. Changing it makes codes
        /// encrypted with the earlier value undecodable.
        /// </summary>
        public const string KEY = "YOUR_ENCRYPTION_KEY";

    }
}
