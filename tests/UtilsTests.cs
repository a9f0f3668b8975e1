/*
 * Checks two helpers from GaldeRel.Utils: that Encryption reverses its own output and turns null
 * into an empty string, and that ComputerHelper reports this machine's name and its
 * domain-qualified user, with its fallback values on a test host.
 */
using System;
using GaldeRel.Utils;
using Xunit;

namespace CRMSolutionManager.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void EncryptionRoundTripsAString()
        {
            var Crypto = new Encryption();
            string Encrypted = Crypto.Encrypt("P@ssw0rd!");

            Assert.NotEqual("P@ssw0rd!", Encrypted);
            Assert.Equal("P@ssw0rd!", Crypto.Decrypt(Encrypted));
            Assert.Equal("", Crypto.Encrypt(null));
            // The storage conversion pair must round-trip as well; the value comes back as object
            // and is cast to string.
            Assert.Equal("P@ssw0rd!", (string)Crypto.ConvertFromStorageType(Crypto.ConvertToStorageType("P@ssw0rd!")));
        }

        [Fact]
        public void ComputerHelperGivesTheMachineValuesOrItsFallback()
        {
            Assert.Equal(Environment.MachineName, ComputerHelper.GetComputerName());
            Assert.Equal(Environment.UserDomainName + "\\" + Environment.UserName, ComputerHelper.GetUserName());
            // The boot-disk query cannot run here; the helper swallows the failure and gives no serial.
            Assert.Equal(string.Empty, ComputerHelper.GetOSHardDriveSerialNumber());
            Assert.False(ComputerHelper.IsServerOS);
        }
    }
}
