// Stand-in for the product's hidden string table, which is not part of this repository. It decodes
// nothing: every id gives string.Empty, so BuildLicenseKey runs and writes its bytes in decimal.
namespace ProcessMemoryPatching.StringLookup
{
	internal static class ProcessPatcher
	{
		internal static string DecryptString (int e) { return string.Empty; }
	}
}
