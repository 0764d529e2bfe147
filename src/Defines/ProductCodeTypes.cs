namespace DllProductCodeGenerator.Defines
{
    /// <summary>
    /// String flags stored in ProductCode.keyType and ProductCode.warranty. Both sets use "0" and
    /// "1", so which field holds the value decides its meaning.
    /// </summary>
    public class ProductCodeTypes
    {
        /// <summary>
        /// Mã trial nếu set expired date &lt; isssue date
        /// </summary>
        public const string KEY_TRIAL = "0";
        /// <summary>
        /// Mã unlimited nếu set expired date &gt;= issue date
        /// </summary>
        public const string KEY_UN_LIMITED = "1";

        /// <summary>
        /// Mã không có bảo hành nếu set warranty bằng KEY_UN_WARRANTY
        /// </summary>
        public const string KEY_UN_WARRANTY = "0";
        /// <summary>
        /// Mã có bảo hành nếu set warranty bằng KEY_WARRANTY
        /// </summary>
        public const string KEY_WARRANTY = "1";
        
    }
}
