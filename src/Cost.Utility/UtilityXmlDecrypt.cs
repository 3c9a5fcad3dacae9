/*
 * Decrypts the encrypted elements of an XML string in place, using an RSA key from the machine key
 * container named asyncKey. It returns the decrypted XML, or null if decryption fails.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
namespace Cost.Utility
{
    public class UtilityXmlDecrypt
    {
        static RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
        public static string DecryptXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops external resources from being fetched during parsing.
            doc.XmlResolver = null;
            // Malformed XML throws here, outside the try block, instead of returning null.
            doc.LoadXml(xml);

            RSACryptoServiceProvider cryptoProvider
                        = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "asyncKey" });//私钥在本机密钥容器中, 不在程序里

            try
            {

                EncryptedXml exml = new EncryptedXml(doc);
                // Encrypted keys that name asyncKey are unwrapped with this provider.
                exml.AddKeyNameMapping("asyncKey", cryptoProvider);

                exml.DecryptDocument();

                return doc.OuterXml;

            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return null;

            }
            finally
            {
                cryptoProvider.Clear();

            }
        }
    }
}
