using System;
using System.Text;

namespace DllProductCodeGenerator
{
	/// <summary>
	/// Summary description for RSAUtilities.
	/// </summary>
	internal class RSAUtilities
	{

		/// <summary>
		/// Khởi tạo Key Pair Public Key, Private Key
		/// </summary>
		/// <returns></returns>
		public KeyPair generateKeyPair()
		{
			// Both keys are the same constant because CryptorEngine's TripleDES needs the
			// encryption key to decrypt.
			KeyPair keyPair = new KeyPair();
			keyPair.privateKey = ConstantValue.KEY;
			keyPair.publicKey = ConstantValue.KEY;
			return keyPair;
		}
		
		public string encode(String sData, String sPublicKey) 
		{
            CryptorEngine engine = new CryptorEngine();
            // The key is always MD5-hashed here, so a key of any length is accepted.
            return engine.Encrypt(sData, true, sPublicKey);
		} 

		
		public string decode(String sEnCodedData, String sprivateKey) 
		{
            CryptorEngine engine = new CryptorEngine();
            return engine.Decrypt(sEnCodedData, true, sprivateKey);
		} 
		/// <summary>
		/// Mã hóa file Logo
		/// </summary>
		/// <param name="bytes"></param>
		/// <returns>string</returns>
        public string encodeLogo(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }           
            // decodeLogo must use the same code page. The logo round-trips only while this page
            // maps every byte value to one character and back.
            return System.Text.Encoding.GetEncoding(28591).GetString(bytes);
        }

		
		
		/// <summary>
		/// Giải mã file Logo
		/// </summary>
		/// <param name="encode"></param>
		/// <returns>byte[]</returns>
        public byte[] decodeLogo(string encode)
        {
            // A null string throws ArgumentNullException here.
            return System.Text.Encoding.GetEncoding(28591).GetBytes(encode);
        }

	}
}
