/*
 * Round-trip tests for the encryption and signing helpers reached through the CIPHER alias. Each
 * test makes keys, then encrypts or signs a Japanese text and checks that the matching key
 * restores or verifies it. Each test also checks that a wrong key, changed text or rejected flag
 * combination yields the "err" fallback. Tests that use RSA.CreateKey delete their named key
 * containers right after reading the keys.
 */
using IXRETRA;
using Xunit;
using CIPHER = IXRETRA.WPF_GENERIC.STRING;

namespace IXRETRA.Tests
{
    public class CipherTests
    {
        [Fact]
        public void RSAの鍵で双方向暗号()
        {
            string HSpub, HSpri;
            Assert.True(CIPHER.AsymmetricCipher2.CreateKey(true, false, out HSpub, out HSpri));
            // Encryption passes the same two flags CreateKey got. Decryption passes null for them,
            // since only the key and the text are needed.
            var HSenc = CIPHER.AsymmetricCipher2.Cipher(true, HSpub, "暗号にする文章", true, false, "err");
            Assert.NotEqual("err", HSenc);
            Assert.Equal("暗号にする文章", CIPHER.AsymmetricCipher2.Cipher(false, HSpri, HSenc, null, null, "err"));
            // With both flags false, Cipher returns the fallback instead of ciphertext.
            Assert.Equal("err", CIPHER.AsymmetricCipher2.Cipher(true, HSpub, "文章", false, false, "err"));
        }

        [Fact]
        public void 複数のRSAの鍵で双方向暗号()
        {
            string HSpub, HSpri;
            Assert.True(CIPHER.AsymmetricCipher2.CreateKey(false, true, out HSpub, out HSpri));
            var HSenc = CIPHER.AsymmetricCipher2.Cipher(true, HSpub, "複数の鍵", false, true, "err");
            Assert.NotEqual("err", HSenc);
            Assert.Equal("複数の鍵", CIPHER.AsymmetricCipher2.Cipher(false, HSpri, HSenc, null, null, "err"));
            // CreateKey with both flags false reports failure.
            Assert.False(CIPHER.AsymmetricCipher2.CreateKey(false, false, out HSpub, out HSpri));
        }

        [Fact]
        public void RSAで暗号化して復号化する()
        {
            // The same container name yields the public key (true) and then the private key
            // (false) of one key pair; a second name gives an unrelated pair.
            var HSpub = CIPHER.RSA.CreateKey("IXRETRA.Tests.RSA", true);
            var HSpri = CIPHER.RSA.CreateKey("IXRETRA.Tests.RSA", false);
            var HSother = CIPHER.RSA.CreateKey("IXRETRA.Tests.RSA2", false);
            // The containers are deleted at once; the key strings already read stay usable.
            CIPHER.RSA.DeleteKeys("IXRETRA.Tests.RSA");
            CIPHER.RSA.DeleteKeys("IXRETRA.Tests.RSA2");
            var HSrsa = new System.Security.Cryptography.RSACryptoServiceProvider();
            // Loading the private key XML into RSACryptoServiceProvider lets the test check its
            // 2048-bit size.
            HSrsa.FromXmlString(HSpri);
            Assert.Equal(2048, HSrsa.KeySize);

            var HSenc = CIPHER.RSA.Encrypt(HSpub, "秘密の文章", "err");
            Assert.NotEqual("err", HSenc);
            Assert.Equal("秘密の文章", CIPHER.RSA.Decrypt(HSenc, HSpri, "err"));
            // A private key from another pair cannot decrypt, so err is returned.
            Assert.Equal("err", CIPHER.RSA.Decrypt(HSenc, HSother, "err"));
        }

        [Fact]
        public void 電子署名を作り確かめる()
        {
            var HSpub = CIPHER.RSA.CreateKey("IXRETRA.Tests.SIG", true);
            var HSpri = CIPHER.RSA.CreateKey("IXRETRA.Tests.SIG", false);
            var HSotherPub = CIPHER.RSA.CreateKey("IXRETRA.Tests.SIG2", true);
            CIPHER.RSA.DeleteKeys("IXRETRA.Tests.SIG");
            CIPHER.RSA.DeleteKeys("IXRETRA.Tests.SIG2");

            var HSsig = CIPHER.SIGNATURE.CreateSignature("署名する文章", HSpri);
            Assert.True(CIPHER.SIGNATURE.VerifySignature("署名する文章", HSsig, HSpub));
            // Appending 。 to the text, or using another pair's public key, makes verification
            // fail.
            Assert.False(CIPHER.SIGNATURE.VerifySignature("署名する文章。", HSsig, HSpub));
            Assert.False(CIPHER.SIGNATURE.VerifySignature("署名する文章", HSsig, HSotherPub));

            var HSsigned = CIPHER.ElectronicSignature2.Signature(true, "署名する文章", HSpri, true, false, false, "err");
            Assert.Equal("署名する文章", CIPHER.ElectronicSignature2.Signature(false, HSsigned, HSpub, null, null, null, "err"));
            // Relies on the signed output containing 署名: replacing it with 改竄 must make
            // verification return err.
            Assert.Equal("err", CIPHER.ElectronicSignature2.Signature(false, HSsigned.Replace("署名", "改竄"), HSpub, null, null, null, "err"));
            Assert.Equal("err", CIPHER.ElectronicSignature2.Signature(false, HSsigned, HSotherPub, null, null, null, "err"));
            // This flag combination with a key from RSA.CreateKey is expected to return err.
            Assert.Equal("err", CIPHER.ElectronicSignature2.Signature(true, "文章", HSpri, false, true, false, "err"));
        }

        [Fact]
        public void 複数のRSAの鍵で電子署名()
        {
            string HSpub, HSpri, HSotherPub, HSotherPri;
            Assert.True(CIPHER.AsymmetricCipher2.CreateKey(false, true, out HSpub, out HSpri));
            Assert.True(CIPHER.AsymmetricCipher2.CreateKey(false, true, out HSotherPub, out HSotherPri));
            // Keys from AsymmetricCipher2.CreateKey(false, true) are signed with the third flag
            // set, and a different key set's public key must fail verification.
            var HSsigned = CIPHER.ElectronicSignature2.Signature(true, "複数の署名", HSpri, false, false, true, "err");
            Assert.Equal("複数の署名", CIPHER.ElectronicSignature2.Signature(false, HSsigned, HSpub, null, null, null, "err"));
            Assert.Equal("err", CIPHER.ElectronicSignature2.Signature(false, HSsigned, HSotherPub, null, null, null, "err"));
        }
    }
}
