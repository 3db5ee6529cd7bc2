using System.IO;

namespace STICCI
{
	/// <summary>
	/// Struct with full path, name and internal name of a file (needed for them to appear in the correct order)
	/// </summary>
	public struct InfoFiles
	{
		public string fullPath;
		public string fileName;
		public string fileInternalName;
		public string version;

		public InfoFiles(string fullPath)
		{
			this.fullPath = fullPath;
			// fileName holds only the last path segment. version and internal name start empty and
			// are filled in later.
			fileName = Path.GetFileName(fullPath);
			version = "";
			fileInternalName = "";
		}
	}
}
