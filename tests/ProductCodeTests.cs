/*
 * xUnit tests for the licence library: each test builds a ProductCode, sends it through
 * ProductCodeService, the key file or CryptorEngine, and compares what comes back. Most of them
 * share sample() and fields(). sample() fills every field with non-ASCII text and XML-special
 * characters. fields() flattens a record so two records can be compared with one Assert.Equal.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DllProductCodeGenerator;
using DllProductCodeGenerator.Defines;
using Xunit;

namespace DllProductCodeGenerator.Tests
{
	public class ProductCodeTests
	{
		private static ModulePermission module(string id, string name, bool permission)
		{
			ModulePermission modulePermission = new ModulePermission();
			modulePermission.moduleID = id;
			modulePermission.moduleName = name;
			modulePermission.permission = permission;
			return modulePermission;
		}

		/// <summary>
		/// The accented letters and the characters &amp;, &lt; and &gt; check that encoding and XML
		/// handling keep them intact.
		/// </summary>
		private static ProductCode sample()
		{
			ProductCode code = new ProductCode();
			code.firstName = "Thị Hồng";
			code.lastName = "Nguyễn";
			code.userID = "u-042";
			code.company = "Công ty Ánh Dương & Co <VN>";
			code.address = "12 Lê Lợi";
			code.city = "Hà Nội";
			code.country = "Việt Nam";
			code.telephone = "+84 24 1234 5678";
			code.fax = "+84 24 1234 5679";
			code.website = "example.org";
			code.email = "hong@example.org";
			code.district = "Hoàn Kiếm";
			code.keyType = ProductCodeTypes.KEY_UN_LIMITED;
			code.version = "2.1";
			code.warranty = ProductCodeTypes.KEY_WARRANTY;
			code.serialNumber = "SN-0001-ÄÖÜ";
			code.issuedDate = new DateTime(2026, 1, 15, 8, 30, 0);
			code.expiredDate = new DateTime(2027, 1, 14, 23, 59, 59);
			code.addModulePermission(module("M01", "Kế toán", true));
			code.addModulePermission(module("M02", "Báo cáo", false));
			return code;
		}

		/// <summary>
		/// Dates use the round-trip "o" format, so the time of day and the DateTime kind must
		/// survive too. Modules become "id|name|permission" in list order, so their order must also
		/// be preserved.
		/// </summary>
		private static string[] fields(ProductCode p)
		{
			return new[] { p.firstName, p.lastName, p.userID, p.company, p.address, p.city, p.country, p.telephone,
				p.fax, p.website, p.email, p.district, p.keyType, p.version, p.warranty, p.serialNumber,
				p.issuedDate.ToString("o"), p.expiredDate.ToString("o") }
				.Concat(p.modulePermissionList.Select(m => m.moduleID + "|" + m.moduleName + "|" + m.permission)).ToArray();
		}

		[Fact]
		public void licenceKeyGivesBackEveryFieldModuleAndDate()
		{
			ProductCodeService service = new ProductCodeService();
			ProductCode code = sample();
			string key = service.encode(code).encodedProductCode;

			// The key is Base64, and its decoded bytes must not contain that element name as plain
			// text.
			Assert.DoesNotContain("ClientInfomation", Encoding.UTF8.GetString(Convert.FromBase64String(key)));
			Assert.Equal(fields(code), fields(service.decode(key)));
			// A null record encodes to null rather than throwing.
			Assert.Null(service.encode(null));
		}

		[Fact]
		public void keyFileGivesBackTheKeyAndTheProductCode()
		{
			ProductCodeService service = new ProductCodeService();
			ProductCode code = sample();
			string key = service.encode(code).encodedProductCode;
			string path = Path.GetTempFileName();
			try
			{
				new FileWriter().write2Text(path, key);
				// Reading the file must give back the exact key string that was written.
				Assert.Equal(key, service.getLicenseKeyFromFile(path));
				Assert.Equal(fields(code), fields(service.decodeFromLicenseKeyFile(path)));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void modulePermissionsRefuseNullAndRepeatedIds()
		{
			ProductCode code = new ProductCode();
			ModulePermission first = module("M01", "Kế toán", true);

			// A null module and a repeated ID are both refused. Assert.Same then shows that the
			// first module stays in place when a duplicate is refused.
			Assert.False(code.addModulePermission(null));
			Assert.True(code.addModulePermission(first));
			Assert.False(code.addModulePermission(module("M01", "Other", false)));
			Assert.Same(first, code.findModulePermission("M01"));
			Assert.Null(code.findModulePermission("M02"));
			Assert.True(code.checkExistsModulePermission("M01"));
			Assert.True(code.removeModulePermission("M01"));
			Assert.False(code.removeModulePermission("M01"));
			Assert.False(code.checkExistsModulePermission("M01"));
		}

		[Fact]
		public void fromXMLRefusesNullInvalidAndBrokenXml()
		{
			Assert.Null(ProductCode.fromXML(null));
			// The XML of an empty record is refused by fromXML.
			Assert.Null(ProductCode.fromXML(new ProductCode().toString()));
			string xml = sample().toString();
			// Cutting 20 characters off the end makes the XML invalid, and fromXML must return
			// null instead of throwing.
			Assert.Null(ProductCode.fromXML(xml.Substring(0, xml.Length - 20)));
		}

		[Fact]
		public void cryptorEngineGivesBackTextOnlyWithItsKey()
		{
			CryptorEngine engine = new CryptorEngine();
			string text = "Giấy phép – ключ – 許可";
			string key24 = "0123456789abcdefghijklmn";

			// With the flag true any passphrase is used; with false the test supplies a key of
			// exactly 24 characters.
			Assert.Equal(text, engine.Decrypt(engine.Encrypt(text, true, "secret"), true, "secret"));
			Assert.Equal(text, engine.Decrypt(engine.Encrypt(text, false, key24), false, key24));
			// A wrong passphrase may either throw CryptographicException, leaving other null, or
			// return different text. Either outcome passes the assertion below.
			string other = null;
			try
			{
				other = engine.Decrypt(engine.Encrypt(text, true, "secret"), true, "another secret");
			}
			catch (CryptographicException)
			{
			}
			Assert.NotEqual(text, other);
		}

		[Fact]
		public void logoSurvivesTheKey()
		{
			ProductCodeService service = new ProductCodeService();
			// All 256 byte values must come back unchanged through encodeLogo and decodeLogo.
			byte[] all = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();
			Assert.Equal(all, service.decodeLogo(service.encodeLogo(all)));

			// PNG is lossless, so the single pixel set at (2, 1) must keep its exact ARGB value.
			Color colour = Color.FromArgb(255, 10, 200, 30);
			MemoryStream png = new MemoryStream();
			using (Bitmap bitmap = new Bitmap(5, 3))
			{
				bitmap.SetPixel(2, 1, colour);
				bitmap.Save(png, ImageFormat.Png);
			}
			ProductCode code = sample();
			code.logo = service.encodeLogo(png.ToArray());
			code.logoType = "png";

			// After decoding, imageLogo is expected to be a Bitmap built from the stored logo
			// bytes.
			Bitmap logo = (Bitmap)service.decode(service.encode(code).encodedProductCode).imageLogo;
			Assert.Equal(new Size(5, 3), logo.Size);
			Assert.Equal(colour.ToArgb(), logo.GetPixel(2, 1).ToArgb());
		}
	}
}
