using System;
using System.ComponentModel;

namespace LicenseDecryption
{
	// The product's side: a component that the provider licenses.
	[LicenseProvider(typeof(DecryptingLicenseProvider))]
	internal class LicensedComponent : Component {}

	internal static class Program
	{
		private static void Main ()
		{
		// The key is printed before validation, so it appears even when the check below throws.
		Console.WriteLine ("Machine key: " + DecryptingLicenseProvider.ComputeLicenseKey (true, true, true, true, true, true));
		try
		{
		// Validate throws LicenseException when no licence is granted; the catch reports it
		// instead.
		License e = LicenseManager.Validate (typeof(LicensedComponent), new LicensedComponent ());
		Console.WriteLine ("Licensed: " + e.LicenseKey);
		}
		catch (LicenseException e) { Console.WriteLine ("Refused: " + e.Message); }
		}
	}
}
