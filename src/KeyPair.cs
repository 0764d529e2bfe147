/*
 * Carries the two key strings that ProductCodeCodec hands to RSAUtilities: publicKey for encode
 * and privateKey for decode. Both start as empty strings, and generateKeyPair fills both with the
 * same ConstantValue.KEY.
 */
namespace DllProductCodeGenerator
{
	/// <summary>
	/// Summary description for KeyPair.
	/// </summary>
	internal class KeyPair
	{
		/*-----------------------------------------------*
		 * Class variables for RSA key pair
		 *-----------------------------------------------*/
	
		private string _publicKey;
		private string _privateKey;
	
		/*-----------------------------------------------*
		 * Constructors
		 *-----------------------------------------------*/
		public KeyPair()
		{
			this._publicKey = "";
			this._privateKey = "";
		}
		
		/*-----------------------------------------------*
		 * Get/Set method
		 *-----------------------------------------------*/
		public string publicKey
		{
			get
			{
				return _publicKey;
			}
			set
			{
				_publicKey = value;
			}
		}
		
		public string privateKey
		{
			get
			{
				return _privateKey;
			}
			set
			{
				_privateKey = value;
			}
		}
	}
}
