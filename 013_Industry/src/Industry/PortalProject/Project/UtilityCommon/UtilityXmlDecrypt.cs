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
            cryptoProvider.FromXmlString("<RSAKeyValue><Modulus>p2STzWKBkEPunQqVEwCrKXC5tpssZRUnABPvU79lBig6kmPqDGnGOEa1qA1dQhWhm2T6KCvPv5K1jgns/3oxaCGzwK682Awkj4PaTAG9Yi/zSgCgJU0SO079xuWyWAjhxpAUfjK5KRUjY0yJFFHTNm0WwZAbUB024Eibafsy0RU=</Modulus><Exponent>AQAB</Exponent><P>29ycXqU24xoI1y4jSul85Wc7PYpdRKgLTIHCLwGuqBXsQK/UYoGjoq0lw3O2NuLdCNt1BKiEjWSv139RVFJEsw==</P><Q>wugrhJ3J7T/0uyiiCaYwT6F1ySdecbWb7MGh+TvmL5uqTpCCb1/pGG5u2JJzCvsQPotsmIHUMIDS0i0h+LtHFw==</Q><DP>vlD3Ys4s9uUgZfPgRQZcQM/dbeYJ2laEgVOJXdtc7s8bVNtfQ23o0faDy+6r+lLi9rnRT5j4NNTFigsBwbX9FQ==</DP><DQ>FwNGsB/ZSbP1d2uyxiTjK2PK/ncxhYeF44xxTXYvFYvxrdkOLYxLf2D6oYOZJcDDCD96EP+zSA7N1ZcSncWu/Q==</DQ><InverseQ>FKOor2D3YPbAyCT8aUVXGm2cOAvCcuXE9ZD6UiEwrO6MkmTjcWUAD2G6g0LvKxSwFELCCvyTl87N+oismkOhlg==</InverseQ><D>jhIgG/ZaLt5pO+JKailsHCzvglurT1OnmTpSKwtLq/Ei3TJt6AEyWnsxHKPTHg6L7f7DDqs4lMjozNgBzUehe/bu6jyQeavmnv2Tew+qtmssB5BA2F8vfmv+mGViH3S1CFj7tzxLYwlKjRNk2ireLSoOXo2sFNhSj5ogCT/+pBU=</D></RSAKeyValue>");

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
