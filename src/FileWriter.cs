using System;
using System.IO;

namespace DllProductCodeGenerator
{
	/// <summary>
	/// Summary description for FileWriter.
	/// </summary>
	public class FileWriter
	{
		/// <summary>
		/// lưu dữ liệu dưới dạng TextBox
		/// </summary>
		/// <param name="sFilename">Tên File</param>
		/// <param name="sContent">Nội dung</param>
		public void write2Text(String sFilename, String sContent)
		{
			// This overwrites an existing file, and WriteLine adds one trailing newline.
			TextWriter tw = new StreamWriter(sFilename);
			if (tw == null)
			{
				return;
			}
			tw.WriteLine(sContent);
			tw.Close();
		}
		
		/// <summary>
		/// Đọc dữ liệu từ file và đưa ra dữ liệu dạng TextBox
		/// </summary>
		/// <param name="sFilename">file name</param>
		/// <returns></returns>
		public string readFileText(string sFilename)
		{
			TextReader tr = new StreamReader(sFilename);
			if (tr == null)
			{
				return null;
			}
			// Only the first line is returned, so a license file must hold the code on one line.
			// An empty file gives null.
			string sResult = tr.ReadLine();
			tr.Close();
			return sResult;
		}

	}
}
