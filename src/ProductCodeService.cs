/*
 * Public entry point over ProductCodeCodec and FileWriter. It encodes and decodes product codes
 * with the built-in key, reads a license key from the first line of a file, and converts the logo
 * between bytes and the string stored in ProductCode.logo.
 */
using System;
using System.IO;
using System.Drawing;
using System.Timers;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Drawing.Imaging;






namespace DllProductCodeGenerator
{
    public class ProductCodeService
    {
        public ProductCode decode(string encoded)
        {
            ProductCodeCodec productCodeCodec = new ProductCodeCodec();
            ProductCode productCode = productCodeCodec.decode(encoded);
            // Logo failures are swallowed, leaving imageLogo null; an empty or non-image logo ends
            // up here. If codec decode returned null, reading productCode.logo throws inside this
            // try, and null is returned.
            try
            {
                productCode.imageLogo = new Bitmap(this.showImage(this.decodeLogo(productCode.logo)));
            }
            catch (Exception)
            {
            }
            return productCode;
        }

        public ProductCode decodeFromLicenseKeyFile(string filepath)
        {
            FileWriter writer = new FileWriter();
            // readFileText returns only the first line, so the encoded code must sit on a single
            // line, as Base64 text does.
            string encoded = writer.readFileText(filepath);
            return this.decode(encoded);
        }

        public Stream showImage(byte[] image)
        {
            MemoryStream memoryStream = new MemoryStream(image, true);
            // Write copies the bytes onto themselves and leaves Position at image.Length.
            memoryStream.Write(image, 0, image.Length);
            return memoryStream;
        }

        public string getLicenseKeyFromFile(string filepath)
        {
            FileWriter writer = new FileWriter();
            return writer.readFileText(filepath);
        }

        public ClientCode encode(ProductCode productCode)
        {
            ProductCodeCodec productCodeCodec = new ProductCodeCodec();
            // Always encrypts with the built-in ConstantValue.KEY, so decode can reverse it.
            return productCodeCodec.encode(productCode);
        }

        /// <summary>
        /// The resulting string is meant for ProductCode.logo; decodeLogo reverses it.
        /// </summary>
        public string encodeLogo(byte[] bytes)
        {
            RSAUtilities utilities = new RSAUtilities();
            return utilities.encodeLogo(bytes);
        }

        public byte[] decodeLogo(string encode)
        {
            RSAUtilities utilities = new RSAUtilities();
            return utilities.decodeLogo(encode);
        }
    }
}
