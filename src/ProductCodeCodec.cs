/*
 * Turns a ProductCode into encrypted text and back. encode serialises with toString and encrypts
 * through RSAUtilities.encode; decode decrypts through RSAUtilities.decode and rebuilds the object
 * with fromXML. The overloads without a KeyPair call generateKeyPair, whose two keys are both
 * ConstantValue.KEY.
 */
namespace DllProductCodeGenerator
{
	class ProductCodeCodec
	{
      
		/// <summary>
		/// Because the engine is symmetric, the publicKey used here must equal the privateKey that
		/// is later passed to decode.
		/// </summary>
		public ClientCode encode(ProductCode productCode, KeyPair keyPair)
		{
			if (productCode == null || keyPair == null)
			{
				return null;
			}
			ClientCode clientCode = new ClientCode();
         RSAUtilities codec = new RSAUtilities();
			clientCode.encodedProductCode = codec.encode(productCode.toString(), keyPair.publicKey);
			return clientCode;
		}
      
		/// <summary>
		/// encoded is not checked. Exceptions from decryption, such as from text that is not
		/// Base64, reach the caller, while invalid XML yields null from fromXML.
		/// </summary>
		public ProductCode decode(string encoded, KeyPair keyPair)
		{
			if (keyPair == null)
			{
				return null;
			}

			RSAUtilities codec = new RSAUtilities();
			
			string plainText = codec.decode(encoded, keyPair.privateKey);
			ProductCode productCode = ProductCode.fromXML(plainText);
			return productCode;
		}
		
		public ProductCode decode(string encoded)
		{
			RSAUtilities codec = new RSAUtilities();
			// Both keys hold ConstantValue.KEY, so this decodes only codes produced by the
			// matching encode overload.
			KeyPair keyPair = codec.generateKeyPair();
			string plainText = codec.decode(encoded, keyPair.privateKey);
			ProductCode productCode = ProductCode.fromXML(plainText);
			return productCode;
		}

		public ClientCode encode(ProductCode productCode)
		{
			if (productCode == null)
			{
				return null;
			}			
			
			RSAUtilities codec = new RSAUtilities();
			KeyPair keyPair = codec.generateKeyPair();

			ClientCode clientCode = new ClientCode();
			clientCode.encodedProductCode = codec.encode(productCode.toString(), keyPair.publicKey);
			return clientCode;
		}
	}//class
}
