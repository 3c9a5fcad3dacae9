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
            doc.XmlResolver = null;
            doc.LoadXml(xml);

            RSACryptoServiceProvider cryptoProvider
                        = new RSACryptoServiceProvider();
            cryptoProvider.FromXmlString("<RSAKeyValue>RSA_PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>");

            try
            {

                EncryptedXml exml = new EncryptedXml(doc);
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
