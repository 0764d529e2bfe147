/*
 * One module entry of a product code. toString writes it as a Module element, and fromXML rebuilds
 * it. ProductCode treats moduleID as the key that must be unique within its list.
 */
namespace DllProductCodeGenerator
{
	public class ModulePermission
	{
		#region ModulePermission class variables
		private string _moduleID;
		private string _moduleName;
		private bool _permission;
		#endregion
		#region Get/Set method for Module Permission fields
		public ModulePermission()
		{
			_moduleID = "";
			_moduleName = "";
			_permission = false;

		}

		public string moduleID
		{
			get
			{
				return _moduleID;
			}
			set
			{
				_moduleID = value;
			}
		}

		public string moduleName
		{
			get
			{
				return _moduleName;
			}
			set
			{
				_moduleName = value;
			}
		}
		public bool permission
		{
			get
			{
				return _permission;
			}
			set
			{
				_permission = value;
			}
		}
		#endregion		
	}
}
