using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace LicenseDecryption
{
	/// <summary>
	/// The attribute makes LicenseManager ask DecryptingLicenseProvider for this type's licence.
	/// </summary>
	[LicenseProvider(typeof(DecryptingLicenseProvider))]
	internal class LicensedComponent : Component {}

	// Shares the temp licence file and the static flags, so these run one after another.
	public class LicenceCheckTests
	{
		[Fact]
		public void UnlicensedComponentIsRefusedOnEveryCall ()
		{
		Assert.False (LicenseManager.IsValid (typeof(LicensedComponent)));
		// Validating twice checks that a refusal is never remembered as a grant.
		Assert.Throws<LicenseException> (() => LicenseManager.Validate (typeof(LicensedComponent), new LicensedComponent ()));
		Assert.Throws<LicenseException> (() => LicenseManager.Validate (typeof(LicensedComponent), new LicensedComponent ()));
		// Per the path test, an empty name gives the temp folder plus "LicenseDecryption-.lic".
		string e = DecryptingLicenseProvider.BuildTempLicensePath ("");
		File.WriteAllText (e, "not the key");
		try { Assert.Throws<LicenseException> (() => LicenseManager.Validate (typeof(LicensedComponent), new LicensedComponent ())); }
		finally { File.Delete (e); }
		}

		[Fact]
		public void ValidateLicenseOnceRefusesOnceThenReturns ()
		{
		// The first call must throw and the second return, so this relies on no earlier call in
		// the process.
		Assert.Throws<LicenseException> (() => DecryptingLicenseProvider.ValidateLicenseOnce ());
		DecryptingLicenseProvider.ValidateLicenseOnce ();
		}
	}

	public class HelperTests
	{
		[Fact]
		public void MachineKey ()
		{
		string e = DecryptingLicenseProvider.ComputeLicenseKey (true, true, true, true, true, true);
		Assert.Matches (new Regex ("^[0-9A-F]{4}(:[0-9A-F]{4}){5}$"), e);
		Assert.Equal (e, DecryptingLicenseProvider.ComputeLicenseKey (true, true, true, true, true, true));
		// With every flag false, no identifier is read, so this key is the same on any machine.
		Assert.Equal ("00:D27A:710E:CC42:CA29:764D", DecryptingLicenseProvider.ComputeLicenseKey (false, false, false, false, false, false));
		string r = DecryptingLicenseProvider.BuildLicenseKey (true, false, true, false, true, false);
		Assert.Equal (r, DecryptingLicenseProvider.BuildLicenseKey (true, false, true, false, true, false));
		// Only the fifth flag differs, and it drives the first segment.
		Assert.NotEqual (r, DecryptingLicenseProvider.BuildLicenseKey (true, false, true, false, false, false));
		}

		/// <summary>
		/// The test expects GetLicenseDirectory to take the directory of the path this service
		/// returns.
		/// </summary>
		private class DesignContext : LicenseContext, ITypeResolutionService
		{
		public override object GetService (Type e) { return e == typeof(ITypeResolutionService) ? this : null; }
		public string GetPathOfAssembly (AssemblyName e) { return "/opt/product/bin/LicenseDecryption.dll"; }
		public Assembly GetAssembly (AssemblyName e) { return null; }
		public Assembly GetAssembly (AssemblyName e, bool r) { return null; }
		public Type GetType (string e) { return null; }
		public Type GetType (string e, bool r) { return null; }
		public Type GetType (string e, bool r, bool s) { return null; }
		public void ReferenceAssembly (AssemblyName e) {}
		}

		[Fact]
		public void LicenceFilePaths ()
		{
		Assert.Equal (Path.GetTempPath () + "LicenseDecryption-x.lic", DecryptingLicenseProvider.BuildTempLicensePath ("x"));
		// The context path is joined with a backslash, while the temp path relies on GetTempPath's
		// trailing separator.
		Assert.Equal (DecryptingLicenseProvider.GetLicenseDirectory (LicenseManager.CurrentContext) + "\\LicenseDecryption-x.lic", DecryptingLicenseProvider.BuildContextLicensePath ("x"));
		Assert.Equal (Path.GetDirectoryName ("/opt/product/bin/LicenseDecryption.dll"), DecryptingLicenseProvider.GetLicenseDirectory (new DesignContext ()));
		}

		[Fact]
		public void Md5Hex ()
		{
		// Null and empty both give an empty string, not the digest of zero bytes.
		Assert.Equal ("", DecryptingLicenseProvider.ComputeMd5Hex (null));
		Assert.Equal ("", DecryptingLicenseProvider.ComputeMd5Hex (""));
		// "abc" gives its standard MD5 digest in uppercase hex.
		Assert.Equal ("900150983CD24FB0D6963F7D28E17F72", DecryptingLicenseProvider.ComputeMd5Hex ("abc"));
		}

		private static DecryptingLicenseProvider Seeded (int e) { DecryptingLicenseProvider r = new DecryptingLicenseProvider (); r.SeedState (e); return r; }

		[Fact]
		public void SeededRandomNumbers ()
		{
		// Marsaglia's xorshift128 from its published start word 123456789.
		DecryptingLicenseProvider e = Seeded (123456789), r = Seeded (7);
		foreach (UInt32 s in new UInt32[] { 3701687786, 458299110, 2500872618 }) { Assert.Equal (s, e.NextUInt ()); }
		e = Seeded (7);
		for (int s = 0; s < 5; s++) { Assert.Equal (r.NextIntBetween (-100, 100), e.NextIntBetween (-100, 100)); }
		UInt32 t = r.NextUInt ();
		// Each output supplies 32 booleans, from the most significant bit down.
		for (int s = 0; s < 32; s++) { Assert.Equal ((t & (0x80000000u >> s)) == 0, e.NextBoolean ()); }
		Assert.Throws<Exception> (() => e.NextIntBelow (-1));
		// A bound of zero gives 0; only a negative bound throws.
		Assert.Equal (0, e.NextIntBelow (0));
		Assert.Throws<Exception> (() => e.NextIntBetween (5, 1));
		e = Seeded (9); r = Seeded (9);
		// An empty buffer must use no output, or e and r would fall out of step.
		e.NextBytes2 (new byte[0]);
		byte[] u = new byte[10];
		e.NextBytes2 (u);
		byte[] v = new byte[12];
		// Ten bytes need three outputs in BitConverter's byte order; the last two bytes of the
		// third are dropped.
		for (int s = 0; s < 3; s++) { BitConverter.GetBytes (r.NextUInt ()).CopyTo (v, 4 * s); }
		Assert.Equal (new ArraySegment<byte> (v, 0, 10), new ArraySegment<byte> (u));
		// Dividing a non-negative int by 2^31 keeps the result in [0, 1).
		Assert.Equal (r.NextNonNegativeInt () / 2147483648.0, e.NextDouble ());
		}

		[Fact]
		public void WindowsVersionAndFileUrl ()
		{
		Assert.False (DecryptingLicenseProvider.IsLegacyWindows ());
		// The '#' stays in the path, so it is not read as the start of a fragment.
		Assert.Equal ("/tmp/a#b.lic", DecryptingLicenseProvider.ToLocalFilePath ("file:///tmp/a#b.lic"));
		}
	}
}
