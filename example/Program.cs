/*
 * Builds a licence record for one customer with two modules, and optionally a logo, then encodes
 * it with ProductCodeService and writes the key to the file named by the first argument. It then
 * reads that same file back through decodeFromLicenseKeyFile and prints the decoded fields, so the
 * console output shows what survives the round trip.
 */
using System;
using System.IO;
using DllProductCodeGenerator;
using DllProductCodeGenerator.Defines;

namespace Example
{
	/// <summary>
	/// Issues a licence key for one customer, writes it to KEYFILE and reads it back.
	/// Usage: Example.exe KEYFILE [LOGO]
	/// </summary>
	class Program
	{
		/// <summary>
		/// Fills a ModulePermission and hands it to the record; the bool that addModulePermission
		/// returns is not checked here.
		/// </summary>
		static void addModule(ProductCode productCode, string moduleID, string moduleName, bool permission)
		{
			ModulePermission modulePermission = new ModulePermission();
			modulePermission.moduleID = moduleID;
			modulePermission.moduleName = moduleName;
			modulePermission.permission = permission;
			productCode.addModulePermission(modulePermission);
		}

		/// <summary>
		/// args[0] must be present because it is used without a check; args[1] is optional.
		/// </summary>
		static void Main(string[] args)
		{
			ProductCodeService service = new ProductCodeService();
			ProductCode productCode = new ProductCode();
			productCode.firstName = "Hong";
			productCode.lastName = "Nguyen";
			productCode.company = "Anh Duong Co.";
			productCode.city = "Ha Noi";
			productCode.keyType = ProductCodeTypes.KEY_UN_LIMITED;
			productCode.warranty = ProductCodeTypes.KEY_WARRANTY;
			productCode.serialNumber = "SN-0001";
			productCode.issuedDate = DateTime.Today;
			productCode.expiredDate = DateTime.Today.AddYears(1);
			addModule(productCode, "M01", "Accounting", true);
			addModule(productCode, "M02", "Reports", false);
			if (args.Length > 1)
			{
				// The raw file bytes go through encodeLogo before being stored, and the extension
				// without its dot becomes the type, so "logo.png" gives "png".
				productCode.logo = service.encodeLogo(File.ReadAllBytes(args[1]));
				productCode.logoType = Path.GetExtension(args[1]).TrimStart('.');
			}

			// Only the encodedProductCode string from the encode result is written.
			new FileWriter().write2Text(args[0], service.encode(productCode).encodedProductCode);

			ProductCode decoded = service.decodeFromLicenseKeyFile(args[0]);
			Console.WriteLine("Client: {0} {1}, {2}, {3}", decoded.firstName, decoded.lastName, decoded.company, decoded.city);
			foreach (ModulePermission modulePermission in decoded.modulePermissionList)
			{
				Console.WriteLine("Module {0} {1}: {2}", modulePermission.moduleID, modulePermission.moduleName, modulePermission.permission);
			}
			Console.WriteLine("Valid: {0:yyyy-MM-dd} to {1:yyyy-MM-dd}", decoded.issuedDate, decoded.expiredDate);
			// imageLogo is only read when a logo was supplied, using the same test on the argument
			// count.
			if (args.Length > 1)
			{
				Console.WriteLine("Logo: {0}x{1}", decoded.imageLogo.Width, decoded.imageLogo.Height);
			}
		}
	}
}
