using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;

namespace LicenseDecryption
{
  internal partial class DecryptingLicenseProvider : LicenseProvider
  {
    #region BuildLicenseKey
    /// <summary>
    /// Builds the key from six segments in a fixed order. The parameter order differs from that
    /// order: useFirstId drives the first segment. Every segment holds two hash bytes formatted
    /// with DecryptString formats, and the first five also end with a suffix.
    /// </summary>
    internal static string BuildLicenseKey(bool useSecondId, bool useThirdId, bool useFourthId, bool useFifthId, bool useFirstId, bool useSixthId)
    {
      // Holding CacheLock serializes key building with any other code that takes the same lock.
      lock (CacheLock)
      {
          string key = "";
          MD5 md5 = new MD5CryptoServiceProvider();
          // The first segment assigns rather than appends, so each call starts a new key.
          if (useFirstId)
          {
            // The identifier is hashed as UTF-16LE text, and only bytes 3 and 11 of the 16-byte
            // MD5 are used. Changing the encoding or the indices changes every key built before.
            byte[] firstHash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetHardwareId1()));
            key = firstHash[3].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4770)); key += firstHash[11].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4778)) + ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4786);
          }
          else
          {
            key = ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4792);
          }
          if (useSecondId)
          {
            byte[] secondHash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetHardwareId2()));
            key += secondHash[3].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4806)); key += secondHash[11].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4814)) + ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4822);
          }
          else
          {
            // A fallback hashes the key built so far, so it depends on every earlier segment.
            // Reordering segments or changing an earlier format changes all later fallback bytes.
            byte[] secondFallback = md5.ComputeHash(Encoding.Unicode.GetBytes(key));
            key += secondFallback[6].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4828)); key += secondFallback[7].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4836)) + ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4844);
          }
          
          if (useThirdId)
          {
            byte[] thirdHash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetHardwareId3()));
            key += thirdHash[3].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4850)); key += thirdHash[11].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4858)) + ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4866);
          }
          else
          {
            byte[] thirdFallback = md5.ComputeHash(Encoding.Unicode.GetBytes(key));
            // Each fallback uses its own byte pair. Keep the indices as they are to reproduce
            // existing keys.
            key += thirdFallback[15].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4872)); key += thirdFallback[7].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4880)) + ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4888);
          }
          
          if (useFourthId)
          {
            byte[] fourthHash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetHardwareId4()));
            key += fourthHash[3].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4894)); key += fourthHash[11].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4902)) + ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4910);
          }
          else
          {
            byte[] fourthFallback = md5.ComputeHash(Encoding.Unicode.GetBytes(key));
            key += fourthFallback[2].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4916)); key += fourthFallback[14].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4924)) + ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4932);
          }
          
          if (useFifthId)
          {
            byte[] fifthHash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetHardwareId5()));
            key += fifthHash[3].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4938)); key += fifthHash[11].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4946)) + ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4954);
          }
          else
          {
            byte[] fifthFallback = md5.ComputeHash(Encoding.Unicode.GetBytes(key));
            key += fifthFallback[1].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4960)); key += fifthFallback[9].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4968)) + ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4976);
          }

          // The last segment appends no suffix.
          if (useSixthId)
          {
            byte[] sixthHash = md5.ComputeHash(Encoding.Unicode.GetBytes(GetHardwareId6()));
            key += sixthHash[3].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4982)); key += sixthHash[11].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4990));
          }
          else
          {
            byte[] sixthFallback = md5.ComputeHash(Encoding.Unicode.GetBytes(key));
            key += sixthFallback[6].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(4998)); key += sixthFallback[8].ToString(ProcessMemoryPatching.StringLookup.ProcessPatcher.DecryptString(5006));
          }
          // The same flags and identifier values always yield the same key.
          return key;
      }
    }
    #endregion BuildLicenseKey
  }
}
