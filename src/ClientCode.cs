/*
 * Holds the encrypted product code text that ProductCodeCodec.encode produces; a new instance
 * starts with an empty string rather than null.
 */
namespace DllProductCodeGenerator
{
	/// <summary>
	/// Summary description for ClientCode.
	/// </summary>
	public class ClientCode
	{
		#region ClientCode class variables
		private string _encodedProductCode;
		#endregion
		
		#region Get/Set method for sKY fields
		public ClientCode()
		{
			this._encodedProductCode = "";
		}
		
		public string encodedProductCode
		{
			get
			{
				return _encodedProductCode;
			}
			set
			{
				_encodedProductCode = value;
			}
		}
		#endregion	
	}
}
