/*
 * Checks a PE file for an Authenticode signature from an accepted organization. VerifyHPSignature
 * takes the PKCS#7 blob from the certificate table and compares the digest it signs with
 * ImageDigest's hash of the file. It then checks the CMS signature and certificate, and finally
 * the signer's Organization name. Any exception along the way yields false.
 */
using System;
using System.Formats.Asn1;
using System.IO;
using System.Reflection.PortableExecutable;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace HP.SupportFramework.Common.Security
{
    public static class Validation
    {
        private const string OrganizationOid = "2.5.4.10";

        public static bool VerifyHPSignature(string filePath)
        {
            try
            {
                byte[] image = File.ReadAllBytes(filePath);
                PEHeaders headers = new PEHeaders(new MemoryStream(image));
                DirectoryEntry table = headers.PEHeader.CertificateTableDirectory;
                // This directory's address is a file offset, and each entry starts with an 8-byte
                // header, so a size of 8 or less holds no signature.
                if (table.Size <= 8)
                {
                    return false;
                }

                SignedCms cms = new SignedCms();
                cms.Decode(new ReadOnlySpan<byte>(image, table.RelativeVirtualAddress + 8, table.Size - 8));

                // The signed content is a SEQUENCE of an attribute value, skipped here, and a
                // DigestInfo that holds the hash algorithm OID and the signed digest.
                AsnReader content = new AsnReader(cms.ContentInfo.Content, AsnEncodingRules.DER).ReadSequence();
                content.ReadEncodedValue();
                AsnReader digestInfo = content.ReadSequence();
                string digestOid = digestInfo.ReadSequence().ReadObjectIdentifier();
                byte[] signedDigest = digestInfo.ReadOctetString();
                if (!CryptographicOperations.FixedTimeEquals(signedDigest, ImageDigest(image, headers, HashAlgorithmName.FromOid(digestOid))))
                {
                    return false;
                }

                // Passing false validates the signer's certificate as well as the signature.
                cms.CheckSignature(false);
                X509Certificate2 signer = cms.SignerInfos[0].Certificate;
                foreach (X500RelativeDistinguishedName name in signer.SubjectName.EnumerateRelativeDistinguishedNames())
                {
                    // Only single-valued Organization (O) entries are considered.
                    if (!name.HasMultipleElements && name.GetSingleElementType().Value == OrganizationOid)
                    {
                        string organization = name.GetSingleElementValue();
                        if (organization == "HP Inc." || organization == "Hewlett-Packard Company")
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static byte[] ImageDigest(byte[] image, PEHeaders headers, HashAlgorithmName algorithm)
        {
            // The hash skips three regions: the 4-byte checksum at optional-header offset 64, the
            // 8-byte certificate table entry (offset 128 in PE32, 144 in PE32+), and the
            // certificate table itself.
            int checksum = headers.PEHeaderStartOffset + 64;
            int entry = headers.PEHeaderStartOffset + (headers.PEHeader.Magic == PEMagic.PE32Plus ? 144 : 128);
            int tableStart = headers.PEHeader.CertificateTableDirectory.RelativeVirtualAddress;
            int tableEnd = tableStart + headers.PEHeader.CertificateTableDirectory.Size;
            using (IncrementalHash hash = IncrementalHash.CreateHash(algorithm))
            {
                // Example: with the optional header at 152 in a PE32+ image, checksum is 216 and
                // entry is 296, so the hashed bytes are 0–215, 220–295, 304 up to the table, and
                // everything after the table.
                hash.AppendData(image, 0, checksum);
                hash.AppendData(image, checksum + 4, entry - checksum - 4);
                hash.AppendData(image, entry + 8, tableStart - entry - 8);
                hash.AppendData(image, tableEnd, image.Length - tableEnd);
                return hash.GetHashAndReset();
            }
        }
    }
}
