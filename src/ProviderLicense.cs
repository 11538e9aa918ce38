using System.ComponentModel;

namespace LicenseDecryption
{
	internal class ProviderLicense : License
	{
		private string key;
		public ProviderLicense (DecryptingLicenseProvider e, string r) { key = r; }
		public override string LicenseKey { get { return key; } }
		/// <summary>
		/// The licence holds only a string, so there is nothing to release.
		/// </summary>
		public override void Dispose () {}
	}
}
