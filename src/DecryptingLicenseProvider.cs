/*
 * Implements a licence provider that accepts a component when a licence file beside its assembly,
 * or in the temp folder, holds the uppercase MD5 hex of a key built from hashes of machine
 * properties. GetLicense and ValidateLicenseOnce both route to ValidateLicense, which builds the
 * key with ComputeLicenseKey, finds the file through the two path builders and can also check an
 * assembly attribute across the loaded assemblies. Static flags and locks guard re-entry and
 * one-time validation. A separate group of instance members is a xorshift-style pseudo-random
 * generator over four 32-bit state words, which SeedState initialises. Other helpers show a
 * message, resolve the entry executable path and classify the Windows version.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace LicenseDecryption
{
	internal partial class DecryptingLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Set while GetLicense is validating, so a nested or overlapping call returns a license at
		/// once instead of validating again.
		/// </summary>
		private static bool IsInitialized;
		/// <summary>
		/// Set on the first ValidateLicenseOnce call and never cleared, so later calls do nothing.
		/// </summary>
		private static bool IsInitialized2;
		/// <summary>
		/// Serialises the validation step inside GetLicense.
		/// </summary>
		private static readonly object LicenseLock = new object ();
		/// <summary>
		/// Held for the whole of ComputeLicenseKey, so key building runs one call at a time.
		/// </summary>
		private static readonly object CacheLock = new object ();
		/// <summary>
		/// Cache for GetEntryAssemblyPath; null means not yet resolved.
		/// </summary>
		private static string cachedEntryPath;
		/// <summary>
		/// Generator state: A to D are the four xorshift words, and lastRandom is the word whose
		/// bits NextBoolean hands out one at a time.
		/// </summary>
		private UInt32 randomStateA, randomStateB, randomStateC, randomStateD, lastRandom;
		/// <summary>
		/// Bit cursor for NextBoolean; 1 means the buffered word is used up.
		/// </summary>
		private UInt32 bitMask = 1;
		private const UInt32 Bit31 = 0x80000000;
		private const UInt32 SeedConstantA = 362436069;
		private const UInt32 SeedConstantB = 521288629;
		private const UInt32 SeedConstantC = 88675123;
		/// <summary>
		/// 2^-31: multiplying a 31-bit value by this gives a double in [0, 1).
		/// </summary>
		private const double RandomScale31 = 1.0 / (int.MaxValue + 1.0);
		/// <summary>
		/// 2^-32: the same scaling for a full 32-bit value.
		/// </summary>
		private const double RandomScale32 = 1.0 / (uint.MaxValue + 1.0);
		[DllImport ("kernel32.dll")]
		private static extern int GetModuleFileName (IntPtr e, StringBuilder r, int s);
		/// <summary>
		/// Valid when the licence file, trimmed, holds the MD5 of this machine's key and, where z is
		/// given, some loaded assembly carries z with the value y.
		/// </summary>
		private License ValidateLicense (LicenseContext e, Type r, object s, bool t, bool u, bool v, bool w, string x, string y, Type z, bool aa, bool ab, bool ac)
		{
		// ValidateLicense's flags reach ComputeLicenseKey positionally: u, v, w, aa, ab and ac
		// select processor count, network address, OS version, domain, machine name and user name.
		string ad = ComputeLicenseKey (u, v, w, aa, ab, ac);
		string ae = BuildContextLicensePath (x);
		// The assembly-side path wins whenever that file exists; the temp-folder copy is read only
		// otherwise.
		if (!File.Exists (ae)) { ae = BuildTempLicensePath (x); }
		// String equality here is exact and case-sensitive, so the file must hold the 32 uppercase
		// hex digits that ComputeMd5Hex produces, with only surrounding whitespace allowed.
		if (File.Exists (ae) && File.ReadAllText (ae).Trim () == ComputeMd5Hex (ad) && (z == null || AnyAssemblyHasAttributeValue (z, y))) { return new ProviderLicense (this, ad); }
		// t chooses between throwing LicenseException and returning null on failure.
		if (t) { throw new LicenseException (r, s); }
		return null;
		}
		internal static string GetHardwareId1 () { return Environment.MachineName; }
		internal static string GetHardwareId2 () { return Environment.ProcessorCount.ToString (); }
		internal static string GetHardwareId3 ()
		{
		// Interfaces are tried in the order the OS reports them, and the first non-loopback one
		// wins; with none found the id is an empty string.
		foreach (NetworkInterface e in NetworkInterface.GetAllNetworkInterfaces ())
		{
		if (e.NetworkInterfaceType != NetworkInterfaceType.Loopback) { return e.GetPhysicalAddress ().ToString (); }
		}
		return "";
		}
		internal static string GetHardwareId4 () { return Environment.OSVersion.ToString (); }
		internal static string GetHardwareId5 () { return Environment.UserDomainName; }
		internal static string GetHardwareId6 () { return Environment.UserName; }
		public override License GetLicense(LicenseContext e, Type r, object s, bool t)
		{
		// A license with an empty key is returned without any check while another validation holds
		// the flag.
		if (IsInitialized) { return new ProviderLicense (this, ""); }
		IsInitialized = true;
		lock (LicenseLock)
		{
		try
		{
		// Every key flag is false and no attribute type is passed, so the key depends only on
		// chained hashes and the file name suffix is empty.
		License u = ValidateLicense(e, r, s, t, false, false, false, "", "", null, false, false, false);
		return u;
		}
		finally { IsInitialized = false; }
		}
		}
		internal static void ValidateLicenseOnce()
		{
		if (!IsInitialized2)
		{
		IsInitialized2 = true;
		// A null context makes GetLicenseDirectory use the assembly location, and t = true makes a
		// failed check throw instead of returning null.
		new DecryptingLicenseProvider ().ValidateLicense (null, typeof(DecryptingLicenseProvider), true, true, false, false, false, "", "", null, false, false, false);
		}
		}
		internal static string BuildContextLicensePath (string e)
		{
		string r = GetLicenseDirectory (LicenseManager.CurrentContext);
		// With e empty the name becomes "AssemblyName-.lic" in the licence directory.
		return string.Format ("{0}\\{1}.lic", r, (typeof(DecryptingLicenseProvider)).Assembly.GetName().Name + "-" + e);
		}
		internal static string BuildTempLicensePath (string e)
		{
		// GetTempPath ends with a separator, so none is added between folder and name.
		return string.Format ("{0}{1}.lic", Path.GetTempPath () , (typeof(DecryptingLicenseProvider)).Assembly.GetName ().Name + "-" + e);
		}
		internal static string ComputeMd5Hex (string e)
		{
		// Null or empty input yields an empty string, not the hash of zero bytes.
		if (e == null || e.Length == 0) { return string.Empty; }
		MD5 r = new MD5CryptoServiceProvider ();
		// Bytes come from Encoding.Default, so the hash of a non-ASCII key depends on the
		// machine's default code page.
		Byte[] s = Encoding.Default.GetBytes (e);
		Byte[] t = r.ComputeHash (s);
		// BitConverter gives uppercase pairs joined by hyphens; dropping them leaves 32 hex
		// digits.
		return BitConverter.ToString (t).Replace ("-", "");
		}
		internal static string GetLicenseDirectory (LicenseContext e)
		{
		string r = null;
		if (e != null)
		{
		// At design time the type resolution service reports where the assembly sits in the
		// project, which takes priority over the runtime location.
		ITypeResolutionService s = (ITypeResolutionService) e.GetService (typeof(ITypeResolutionService));
		if (s != null) { r = Path.GetDirectoryName (s.GetPathOfAssembly ((typeof(DecryptingLicenseProvider)).Assembly.GetName())); }
		}
		if (r != null) { return r; }
		r = (typeof(DecryptingLicenseProvider)).Assembly.CodeBase;
		// A file CodeBase is turned into a plain path by dropping the scheme prefix; any other
		// scheme falls back to the loaded module's path.
		if (r.StartsWith ("file:///")) { r = r.Replace ("file:///", ""); }
		else { r = (typeof(DecryptingLicenseProvider)).Module.FullyQualifiedName; }
		return Path.GetDirectoryName (r);
		}
		internal void SeedState (int e)
		{
		// Only the first state word comes from the seed; the other three are fixed, so equal seeds
		// give equal sequences.
		randomStateA = (UInt32) e;
		randomStateB = SeedConstantA;
		randomStateC = SeedConstantB;
		randomStateD = SeedConstantC;
		}
		internal int NextIntExcludingMax ()
		{
		// One xorshift step: the oldest word is mixed with shifts 11 and 8, the words move down
		// one place, and the new D also folds in D shifted right 19.
		UInt32 e = randomStateA ^ (randomStateA << 11);
		randomStateA = randomStateB;
		randomStateB = randomStateC;
		randomStateC = randomStateD;
		randomStateD = randomStateD ^ (randomStateD >> 19) ^ (e ^ (e >> 8));
		// Masking to 31 bits gives 0 to int.MaxValue.
		UInt32 r = randomStateD & int.MaxValue;
		// Redraws on int.MaxValue, so the result lies in 0 to int.MaxValue - 1.
		if (r == int.MaxValue) return NextIntExcludingMax();
		return (int) r;
		}
		internal int NextIntBelow (int e)
		{
		// Zero passes the check and always yields 0; for positive e the result lies in 0 to e - 1.
		if (e < 0) { throw new System.Exception ("The argument \'" + e.ToString () + "\' is not greater than zero." ); }
		UInt32 r = randomStateA ^ (randomStateA << 11);
		randomStateA = randomStateB;
		randomStateB = randomStateC;
		randomStateC = randomStateD;		
		UInt32 s = int.MaxValue & (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (r ^ (r >> 8)));
		// Scales a 31-bit draw into the range; e.g. s = 2^30 and e = 10 give 0.5 × 10 = 5.
		return (int) (RandomScale31 * s * e);
		}

		/// <summary>
		/// An out-of-range result from GenerateIntInRange is replaced by the maximum r.
		/// </summary>
		internal int NextIntBetween (int e , int r) { int s = GenerateIntInRange (e , r); if (s < e || s > r) { return r; } return s; }

		private int GenerateIntInRange (int e, int r)
		{
		if (e > r) { throw new System.Exception ("The maximum value is less than the minimum value."); }
		UInt32 s = randomStateA ^ (randomStateA << 11);
		randomStateA = randomStateB;
		randomStateB = randomStateC;
		randomStateC = randomStateD;
		// t goes negative when r - e overflows, e.g. e = int.MinValue and r = int.MaxValue.
		Int32 t = r - e;
		// For an overflowing span the full 32-bit word is scaled by 2^-32 and the span is computed
		// in long, so the offset stays below the true width.
		if (t < 0) { return e + (int) (RandomScale32 * (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (s ^ (s >> 8)))*(r-(long) e)); }
		UInt32 u = int.MaxValue & (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (s ^ (s >> 8)));
		// Normal case: a 31-bit draw scaled into 0 to t - 1 and shifted up by e.
		return e + (int) (RandomScale31 * u * t);
		}
		internal double NextDouble ()
		{
		UInt32 e = randomStateA ^ (randomStateA << 11);
		randomStateA = randomStateB;
		randomStateB = randomStateC;
		randomStateC = randomStateD;		
		UInt32 r = int.MaxValue & (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (e ^ (e >> 8)));
		// Result lies in [0, 1), since the largest 31-bit value times 2^-31 is just under 1.
		return RandomScale31 * r;
		}
		internal void NextBytes2 (byte[] e)
		{
		// The state is copied into locals for the loop and written back at the end, so one call
		// advances the generator once per four bytes.
		UInt32 r = randomStateA;
		UInt32 s = randomStateB;
		UInt32 t = randomStateC;
		UInt32 u = randomStateD;
		Int32 v = 0;
		UInt32 w;
		// The loop runs only while four bytes remain; e.g. length 6 fills bytes 0 to 3 there, and
		// the tail below fills 4 and 5 from one more word.
		Int32 x = e.Length - 3;
		while (v<x)
		{
		w = r ^ (r << 11);
		r = s;
		s = t;
		t = u;
		u = u ^ (u >> 19) ^ (w ^ (w >> 8));
		// Bytes are taken low byte first from each word.
		e[v++] = (byte)u;
		e[v++] = (byte) (u >> 8);
		e[v++] = (byte) (u >> 16);
		e[v++] = (byte) (u >> 24);
		}
		// One extra word supplies the last one to three bytes; its unused bytes are discarded. An
		// empty array runs neither part and leaves the state as it was.
		if (v<e.Length)
		{
		w = r ^ (r << 11);
		r = s;
		s = t;
		t = u;
		u = u ^ (u >> 19) ^ (w ^ (w >> 8));
		e[v++] = (byte)u;
		if (v<e.Length)
		{
		e[v++] = (byte) (u >> 8);
		if (v<e.Length)
		{
		e[v++] = (byte) (u >> 16);
		if (v<e.Length) { e[v] = (byte) (u >> 24); }
		}
		}
		}
		randomStateA = r;
		randomStateB = s;
		randomStateC = t;
		randomStateD = u;
		}	
		internal UInt32 NextUInt ()
		{
		UInt32 e = randomStateA ^ (randomStateA << 11);
		randomStateA = randomStateB;
		randomStateB = randomStateC;
		randomStateC = randomStateD;
		// Returns the full 32-bit word, 0 to uint.MaxValue.
		return (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (e ^ (e >> 8)));
		}
		internal int NextNonNegativeInt ()
		{
		UInt32 e = randomStateA ^ (randomStateA << 11);
		randomStateA = randomStateB;
		randomStateB = randomStateC;
		randomStateC = randomStateD;
		// Clearing the sign bit gives 0 to int.MaxValue inclusive, unlike NextIntExcludingMax.
		return (int.MaxValue & (int) (randomStateD = randomStateD ^ (randomStateD >> 19) ^ (e ^ (e >> 8))));
		}
		internal bool NextBoolean ()
		{
		// A bitMask of 1 means the buffered bits are used up, so a new 32-bit word is drawn and
		// the mask restarts at Bit31. Each later call shifts the mask right one bit and returns
		// true when that bit is clear.
		if (bitMask == 1) { UInt32 e = randomStateA ^ (randomStateA << 11); randomStateA = randomStateB; randomStateB = randomStateC; randomStateC = randomStateD; lastRandom = randomStateD = randomStateD ^ (randomStateD >> 19) ^ (e ^ (e >> 8)); bitMask = Bit31; return ((lastRandom & bitMask) == 0); }
		// Bits 30 down to 0 are used by the next 31 calls; after bit 0 the mask is 1 again, so
		// each drawn word yields 32 booleans.
		return ((lastRandom & (bitMask = (bitMask >> 1))) == 0);
		}
		private void DoNothing()
		{
		}
		private string GetAssemblyAttributeValue (Assembly e , Type r)
		{
		try
		{
		// Indexing [0] throws when the attribute is absent; the catch turns that into an empty
		// string.
		if (r == typeof(AssemblyCompanyAttribute)) { AssemblyCompanyAttribute s = (AssemblyCompanyAttribute) e.GetCustomAttributes (r , false)[0]; return s.Company.ToString (); }
		if (r == typeof(AssemblyCopyrightAttribute)) { AssemblyCopyrightAttribute t = (AssemblyCopyrightAttribute) e.GetCustomAttributes (r , false)[0]; return t.Copyright.ToString (); }
		if (r == typeof(AssemblyDescriptionAttribute)) { AssemblyDescriptionAttribute u = (AssemblyDescriptionAttribute) e.GetCustomAttributes (r , false)[0]; return u.Description.ToString (); }
		if (r == typeof(AssemblyProductAttribute)) { AssemblyProductAttribute v = (AssemblyProductAttribute) e.GetCustomAttributes (r , false)[0]; return v.Product.ToString (); }
		if (r == typeof(AssemblyTitleAttribute)) { AssemblyTitleAttribute w = (AssemblyTitleAttribute) e.GetCustomAttributes (r , false)[0]; return w.Title.ToString (); }
		if (r == typeof(AssemblyTrademarkAttribute)) { AssemblyTrademarkAttribute x = (AssemblyTrademarkAttribute) e.GetCustomAttributes (r , false)[0]; return x.Trademark.ToString (); }	
		if (r == typeof(Version)) { Version y = e.GetName().Version; return y.ToString ().Replace (".", "").Replace (" ",""); }	
		if (r == typeof(AssemblyName)) { return e.GetName().Name; }
		}
		catch { return ""; }
		return "";
		}
		private bool AnyAssemblyHasAttributeValue (Type e , string r)
		{
		// Every loaded assembly is tried; one that lacks the attribute throws, which is swallowed
		// so the search moves on.
		foreach (Assembly u in AppDomain.CurrentDomain.GetAssemblies ())
		{
		try
		{
		if (e == typeof(AssemblyCompanyAttribute)) { AssemblyCompanyAttribute v = (AssemblyCompanyAttribute) u.GetCustomAttributes (e , false)[0]; if (v.Company.ToString () == r) { return true; } }
		if (e == typeof(AssemblyCopyrightAttribute)) { AssemblyCopyrightAttribute w = (AssemblyCopyrightAttribute) u.GetCustomAttributes (e , false)[0]; if (w.Copyright.ToString () == r) { return true; } }
		if (e == typeof(AssemblyDescriptionAttribute)) { AssemblyDescriptionAttribute x = (AssemblyDescriptionAttribute) u.GetCustomAttributes (e , false)[0]; if (x.Description.ToString () == r) { return true; } }	
		if (e == typeof(AssemblyProductAttribute)) { AssemblyProductAttribute y = (AssemblyProductAttribute) u.GetCustomAttributes (e , false)[0]; if (y.Product.ToString () == r) { return true; } }	
		if (e == typeof(AssemblyTitleAttribute)) { AssemblyTitleAttribute z = (AssemblyTitleAttribute) u.GetCustomAttributes (e , false)[0]; if (z.Title.ToString () == r) { return true; } }	
		if (e == typeof(AssemblyTrademarkAttribute)) { AssemblyTrademarkAttribute aa = (AssemblyTrademarkAttribute) u.GetCustomAttributes (e , false)[0]; if (aa.Trademark.ToString () == r) { return true; } }
		// Both sides are normalised before comparing, so an expected value of "1-2-3-4" or "1234"
		// matches version 1.2.3.4.
		if (e == typeof(Version)) { Version ab = u.GetName().Version; if (ab.ToString ().Replace (".", "").Replace (" ","")==r.Replace (" ","").Replace ("-","")) { return true; } }	
		if (e == typeof(AssemblyName))
		{
		if (u.GetName().Name.ToString () == r) { return true; }
		}
		}
		catch { }
		}
		return false;
		}
		internal static bool IsLegacyWindows ()
		{
		OperatingSystem e = Environment.OSVersion;
		// Returns true only for the Win32Windows platform or NT version 5.1; every other version
		// returns false.
		if (e.Platform == PlatformID.Win32Windows) { return true; }
		if (e.Platform == PlatformID.Win32NT)
		{
		if (e.Version.Major == 4) { return false; }
		if (e.Version.Major == 5)
		{
		if (e.Version.Minor != 1) { return false; }
		return true;
		}
		}
		return false;
		}
		internal static void ShowMessage (String message)
		{
		try
		{
		try
		{
		Type [] r = (typeof(DecryptingLicenseProvider)).Assembly.GetTypes ();
		for (int s = 0; s < r.Length; s++)
		{
		// A type in this assembly marked with an attribute of a fixed full name takes over
		// display, and its static member of a fixed name gets the message; the return skips the
		// MessageBox fallback.
		foreach (object t in r[s].GetCustomAttributes (false)) { if (t.GetType().FullName == "ew5L1N49PaRWGpbMqf.eCjuYWoKd5okV0ESbA") { r[s].InvokeMember ("op4KfZBfakLM1OHhm6", BindingFlags.InvokeMethod, null, null, new String [1] { message }); return; } }
		}
		}
		catch {}
		// Reached when no such type exists or the reflective call fails.
		try { MessageBox.Show (message); }
		catch { LogMessage ("MessageBox.Show(\"" + message + "\");"); }
		}
		catch {}
		}
		internal static void LogMessage (string e) {}
		private static string GetEntryAssemblyPath ()
		{
		try
		{
		if (cachedEntryPath == null)
		{
		// GetEntryAssembly returns null when the process was not started from a managed
		// executable.
		Assembly e = Assembly.GetEntryAssembly ();
		if (e == null)
		{
		try
		{
		System.Text.StringBuilder r = new System.Text.StringBuilder (260);
		// A null module handle asks for the path of the process executable; 260 characters is the
		// classic Windows path limit.
		GetModuleFileName (IntPtr.Zero , r , r.Capacity );
		cachedEntryPath = Path.GetFullPath (r.ToString ());
		}
		catch
		{
		string s = e.EscapedCodeBase;
		Uri t = new Uri (s);
		if (t.Scheme == "file") { cachedEntryPath = ToLocalFilePath (s); }
		else { cachedEntryPath = t.ToString (); }
		}
		return cachedEntryPath;
		}
		string u = e.EscapedCodeBase;
		Uri v = new Uri (u);
		// File URIs become local paths; any other scheme keeps its URI text.
		if (v.Scheme == "file") { cachedEntryPath = ToLocalFilePath (u); }
		else { cachedEntryPath = v.ToString (); }
		}
		return cachedEntryPath;
		}
		catch { return ""; }
		}
		internal static string ToLocalFilePath (string e)
		{
		Uri r = new Uri (e);
		// Appending Fragment keeps any part after a '#' that Uri split off from the local path.
		return r.LocalPath + r.Fragment;
		}
		internal static string ComputeLicenseKey (bool e , bool r , bool s , bool t , bool u , bool v)
		{
		lock (CacheLock)
		{
		// The key is six groups joined by colons; with every flag false, as in both callers here,
		// it reads "00:" then five 4-digit groups of bytes from chained hashes, 27 characters in
		// all.
		string w = "";
		MD5 x = new MD5CryptoServiceProvider ();		
		if (u)
		{
		// Each enabled source is hashed as UTF-16 and contributes bytes 3 and 11 of its MD5 as
		// four hex digits.
		Byte[] y = x.ComputeHash (Encoding.Unicode.GetBytes (GetHardwareId1 ()));
		w = y[3].ToString ("X2");
		w += y[11].ToString ("X2") + ":";
		}
		else { w = "00:"; }
		if (e)
		{
		Byte[] z = x.ComputeHash (Encoding.Unicode.GetBytes (GetHardwareId2 ()));
		w += z[3].ToString ("X2");
		w += z[11].ToString ("X2") + ":";
		}
		else
		{
		// A disabled source is replaced by bytes of the hash of the key built so far, with a
		// different byte pair for each position, so every group depends on all earlier ones.
		Byte[] aa = x.ComputeHash (Encoding.Unicode.GetBytes (w));
		w += aa[6].ToString ("X2");
		w += aa[7].ToString ("X2") + ":";
		}
		if (r)
		{
		Byte[] ab = x.ComputeHash (Encoding.Unicode.GetBytes (GetHardwareId3 ()));
		w += ab[3].ToString ("X2");
		w += ab[11].ToString ("X2") + ":";
		}
		else
		{
		Byte[] ac = x.ComputeHash (Encoding.Unicode.GetBytes (w));
		w += ac[15].ToString ("X2");
		w += ac[7].ToString ("X2") + ":";
		}
		if (s)
		{
		Byte[] ad = x.ComputeHash (Encoding.Unicode.GetBytes (GetHardwareId4 ()));
		w += ad[3].ToString ("X2");
		w += ad[11].ToString ("X2") + ":";
		}
		else
		{
		Byte[] ae = x.ComputeHash (Encoding.Unicode.GetBytes (w));
		w += ae[2].ToString ("X2");
		w += ae[14].ToString ("X2") + ":";
		}
		if (t)
		{
		Byte[] af = x.ComputeHash (Encoding.Unicode.GetBytes (GetHardwareId5()));
		w += af[3].ToString ("X2");
		w += af[11].ToString ("X2") + ":";
		}
		else
		{
		Byte[] ag = x.ComputeHash (Encoding.Unicode.GetBytes (w));
		w += ag[1].ToString ("X2");
		w += ag[9].ToString ("X2") + ":";
		}
		if (v)
		{
		Byte[] ah = x.ComputeHash (Encoding.Unicode.GetBytes (GetHardwareId6 ()));
		w += ah[3].ToString ("X2");
		w += ah[11].ToString ("X2");
		}
		else
		{ Byte[] ai = x.ComputeHash (Encoding.Unicode.GetBytes (w)); w += ai[6].ToString ("X2"); w += ai[8].ToString ("X2"); }
		return w;
		}
		}
	}
}
