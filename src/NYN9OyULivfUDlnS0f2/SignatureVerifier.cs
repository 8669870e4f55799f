/*
 * Reads the digital signatures of a package archive and records each one with a validity flag. The
 * constructor calls LoadSignatures, which reads the origin relationships part and, for every
 * relationship whose Type ends in "/signature", loads that signature's XML part.
 * VerifySignatureValue checks the RSA signature over SignedInfo, and VerifyReferences checks the
 * object and manifest digests while also collecting the certificate text and signing time. Each
 * result, valid or not, is added to the collection that Signatures returns. Calls into XmlHelpers
 * run under a lock on its shared jEWPNxwqi object.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Data;
using System.IO;
using System.Security.Cryptography.Xml;
using Aspose.Cells.DigitalSignatures;

namespace NYN9OyULivfUDlnS0f2
{
    internal class SignatureVerifier
    {
        /// <summary>
        /// LoadSignatures fills this during construction, adding one entry for each signature
        /// relationship it finds.
        /// </summary>
        private Aspose.Cells.DigitalSignatures.DigitalSignatureCollection signatures;

        public Aspose.Cells.DigitalSignatures.DigitalSignatureCollection Signatures() => signatures;

        public SignatureVerifier(PackageArchives.PackageArchive archive)
        {
            signatures = new Aspose.Cells.DigitalSignatures.DigitalSignatureCollection();
            LoadSignatures(archive);
        }

        /// <summary>
        /// Returns the first direct child whose Name matches exactly, including any prefix, or null
        /// if there is none; deeper descendants are not searched.
        /// </summary>
        internal XmlNode FindChildElement(XmlNode parent, string name)
        {
            if (parent.ChildNodes != null && parent.ChildNodes.Count > 0)
            {
                foreach (XmlNode child in parent.ChildNodes)
                {
                    if (child.Name == name) 
                        return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Scans the children of each property's first child for an X509Certificate element and
        /// returns the inner text of the first one found. It yields an empty string if none is
        /// found.
        /// </summary>
        private void ReadCertificateText(XmlNode properties, out string certificate)
        {
             foreach (XmlNode property in properties.ChildNodes)
             {
                    foreach (XmlNode item in property.FirstChild.ChildNodes)
                    {
                        if (item.Name == "X509Certificate")
                        {
                            certificate = item.InnerText;
                            return;
                        }
                    }
            }
            certificate = ""; 
        }

        /// <summary>
        /// Takes the xd:Value text of each property whose drt(property, "Name") is xd:SignatureTime
        /// and converts it to UTC. signTime stays MinValue if no such property exists, and if
        /// several match, the last one that parses wins.
        /// </summary>
        private void ReadSignatureTime(XmlNode properties, out DateTime signTime)
        {
            signTime = DateTime.MinValue;
            string value = "";
                foreach (XmlNode property in properties.ChildNodes)
                {
                    if (ADCABkU41OwLu6j2jcj.XmlHelpers.drt(property, "Name") == "xd:SignatureTime")
                    {
                        XmlNode timeNode = property.FirstChild;
                        foreach (XmlNode item in timeNode.ChildNodes)
                        {
                            if (item.Name == "xd:Value")
                                value = item.InnerText;
                        }
                        // DateTime.Parse uses the current culture. An empty or malformed value
                        // throws, and the empty catch then leaves signTime at its previous value.
                        try { signTime = DateTime.Parse(value).ToUniversalTime(); }
                        catch (Exception) { }
                    }
                }
        }

        /// <summary>
        /// For each SignedInfo reference whose URI names an Object in the signature, hashes that
        /// object's canonical XML with the reference's digest method and compares the hash to
        /// DigestValue, then digests every part the object's manifest lists. Returns false at the
        /// first mismatch and true otherwise, including when no reference matches any object.
        /// </summary>
        private bool VerifyReferences(string signatureXml, PackageArchives.PackageArchive archive, out string certificate, out DateTime signTime)
        {
            XmlDocument document = new XmlDocument();
            // With a null resolver, LoadXml does not fetch external DTDs or entities.
            document.XmlResolver = null;
            document.LoadXml(signatureXml);
            Signature signature = new Signature();
            XmlElement root = document.DocumentElement;
            signature.LoadXml(root);
            string canonical = "";
            // Concurrent verifiers wait here, because every XmlHelpers canonicalization call
            // shares the jEWPNxwqi lock.
            lock (ADCABkU41OwLu6j2jcj.XmlHelpers.jEWPNxwqi)
            {
                ADCABkU41OwLu6j2jcj.XmlHelpers.CQwZ5geXo();
                ADCABkU41OwLu6j2jcj.XmlHelpers.pJ9uQXQ7t(signature.SignedInfo.GetXml(), ref canonical);
            }
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            certificate = null;
            signTime = DateTime.MinValue;
            foreach (Reference reference in signature.SignedInfo.References)
            {
                foreach (DataObject dataObject in signature.ObjectList)
                    if (reference.Uri.Substring(1) == dataObject.Id)
                    {
                        canonical = "";
                        lock (ADCABkU41OwLu6j2jcj.XmlHelpers.jEWPNxwqi)
                        {
                            ADCABkU41OwLu6j2jcj.XmlHelpers.CQwZ5geXo();
                            ADCABkU41OwLu6j2jcj.XmlHelpers.pJ9uQXQ7t(dataObject.GetXml(), ref canonical);
                        }
                        // The hash comes from the reference's DigestMethod; for example, a URI
                        // ending in "sha256" selects SHA-256. The input is the UTF-8 bytes of the
                        // canonical text.
                        HashAlgorithm objectHasher = CreateHasher(reference.DigestMethod);
                        byte[] hash = objectHasher.ComputeHash(System.Text.Encoding.UTF8.GetBytes(canonical));
                        hash = objectHasher.ComputeHash(System.Text.Encoding.UTF8.GetBytes(canonical));
                        byte[] digest = reference.DigestValue;
                        // A mismatch on any object fails the whole signature at once, before that
                        // object's properties or manifest are read.
                        if (!BytesEqual(hash, digest)) return false;
                        Reference manifestReference = null;
                        foreach (XmlNode node in dataObject.Data)
                        {
                            if (node.Name == "SignatureProperties")
                            {
                                // The first property's Target decides which reader runs:
                                // "#xmldsig-" gives the certificate text and
                                // "#idSignedProperties-" gives the signing time. If neither
                                // matches, the out values keep null and MinValue.
                                if (ADCABkU41OwLu6j2jcj.XmlHelpers.drt(node.FirstChild, "Target").StartsWith("#xmldsig-")) ReadCertificateText(node, out certificate);
                                if (ADCABkU41OwLu6j2jcj.XmlHelpers.drt(node.FirstChild, "Target").StartsWith("#idSignedProperties-")) ReadSignatureTime(node, out signTime);
                            }
                            else if (node.Name == "Manifest")
                            {
                                if (node.HasChildNodes)
                                {
                                    foreach (XmlNode child in node.ChildNodes)
                                        if (child.Name == "Reference" && !ADCABkU41OwLu6j2jcj.XmlHelpers.drt(child, "Type").EndsWith("#Manifest"))
                                        {
                                            try
                                            {
                                                manifestReference = new Reference();
                                                manifestReference.LoadXml((XmlElement)child);
                                            }
                                            catch { continue; }
                                            byte[] partBytes;
                                            try
                                            {
                                                partBytes = ReadPartBytes(archive, manifestReference.Uri);
                                            }
                                            catch { return false; }
                                            // The raw part bytes are hashed with the manifest
                                            // reference's own digest method.
                                            if (!BytesEqual(CreateHasher(manifestReference.DigestMethod).ComputeHash(partBytes), manifestReference.DigestValue)) return false;
                                        }
                                }
                            }
                        }
                    }
            }
            return true;
        }

        /// <summary>
        /// Compares byte by byte: arrays of different lengths are unequal, and two empty arrays are
        /// equal.
        /// </summary>
        private bool BytesEqual(byte[] first, byte[] second)
        {
            if (first.Length != second.Length) return false;
            for (int index = 0; index < first.Length; index++)
                if (first[index] != second[index]) return false;
            return true;
        }

        /// <summary>
        /// Picks the hash algorithm from the URI suffix. A SignatureMethod ending in "rsa-sha256"
        /// also maps to SHA-256, which lets VerifySignatureValue reuse this method. A null method
        /// or any other suffix, including sha1, falls back to SHA-1.
        /// </summary>
        private HashAlgorithm CreateHasher(string method)
        {
            if (method != null && method.EndsWith("sha256")) return SHA256.Create();
            if (method != null && method.EndsWith("sha384")) return SHA384.Create();
            if (method != null && method.EndsWith("sha512")) return SHA512.Create();
            return new SHA1CryptoServiceProvider();
        }

        /// <summary>
        /// Takes the first certificate of the last X509Data KeyInfo clause and checks
        /// SignatureValue with its RSA public key over the UTF-8 bytes of the SignedInfo text from
        /// QsgSkR4uy. Returns false if no X509Data clause exists; the certificate is still output
        /// when the check fails.
        /// </summary>
        private bool VerifySignatureValue(string signatureXml, out X509Certificate2 certificate)
        {
            RSACryptoServiceProvider rsa = null;
            Signature signature = new Signature();
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(signatureXml);
            XmlElement root = document.DocumentElement;
            signature.LoadXml(root);
            KeyInfo keyInfo = signature.KeyInfo;
            certificate = null;
            foreach (KeyInfoClause clause in keyInfo)
            {
                XmlElement clauseXml = clause.GetXml();
                // The name is lowercased before the prefix test, so both "X509Data" and "x509data"
                // match.
                if (clauseXml.Name.ToLower().StartsWith("x509data"))
                {
                    KeyInfoX509Data x509Data = new KeyInfoX509Data();
                    x509Data.LoadXml(clauseXml);
                    certificate = (X509Certificate2)x509Data.Certificates[0];
                    rsa = (RSACryptoServiceProvider)certificate.PublicKey.Key;
                }
            }
            if (rsa == null) return false;
            string signedInfo = ADCABkU41OwLu6j2jcj.XmlHelpers.QsgSkR4uy(signature.SignedInfo);
            byte[] data = System.Text.Encoding.UTF8.GetBytes(signedInfo);
            // The hash given to VerifyData comes from SignatureMethod, so an rsa-sha256 method is
            // checked with SHA-256.
            return rsa.VerifyData(data, CreateHasher(signature.SignedInfo.SignatureMethod), signature.SignatureValue);
        }

        /// <summary>
        /// Reads "_xmlsignatures/_rels/origin.xml.rels" and verifies every signature relationship
        /// in it. Results go into signatures, and the method always returns true.
        /// </summary>
        private bool LoadSignatures(PackageArchives.PackageArchive archive)
        {
            PackageArchiveEntries.ArchiveEntry entry = archive.f60nenXeL("_xmlsignatures/_rels/origin.xml.rels");
            Stream stream = archive.CTA6OEGO5(entry);
            StreamReader reader = new StreamReader(stream);
            string xml = reader.ReadToEnd();
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            // Relationships must be a direct child of the document node; if it is absent, no
            // signatures are added.
            XmlNode relationships = FindChildElement(document, "Relationships");
            if (relationships != null)
            {
                foreach (XmlNode relationship in relationships.ChildNodes)
                    if (ADCABkU41OwLu6j2jcj.XmlHelpers.drt(relationship, "Type").EndsWith("/signature"))
                    {
                        X509Certificate2 certificate = null;
                        // Both checks run even when the first one fails, so the certificate, its
                        // text and the signing time are still collected for invalid signatures.
                        bool isValid = true;
                        string signatureXml = ReadPartText(archive, ADCABkU41OwLu6j2jcj.XmlHelpers.drt(relationship, "Target"));
                        if (!VerifySignatureValue(signatureXml, out certificate)) isValid = false;
                        string certificateText;
                        DateTime signTime;
                        if (!VerifyReferences(signatureXml, archive, out certificateText, out signTime)) isValid = false;
                        // The signature is recorded either way; isValid is true only when both the
                        // signature value and every digest check pass.
                        Aspose.Cells.DigitalSignatures.DigitalSignature digitalSignature = new Aspose.Cells.DigitalSignatures.DigitalSignature(certificate, certificateText, signTime, isValid);
                        signatures.drq.Add(digitalSignature);
                    }
            }
            return true;
        }

        /// <summary>
        /// Turns a part URI into an entry name by dropping one leading '/' and any query. For
        /// example, "/xl/workbook.xml?x" gives start 1 and a '?' at 16, so the length is 15 and the
        /// name is "xl/workbook.xml". The buffer is sized by entry.bwwNpjE9qV().
        /// </summary>
        private byte[] ReadPartBytes(PackageArchives.PackageArchive archive, string uri)
        {
            int start = uri[0] == '/' ? 1 : 0;
            int length = uri.IndexOf('?');
            length = length == -1 ? uri.Length - start : length - start;
            PackageArchiveEntries.ArchiveEntry entry = archive.f60nenXeL(uri.Substring(start, length));
            Stream stream = archive.CTA6OEGO5(entry);
            byte[] buffer = new byte[entry.bwwNpjE9qV()];
            int total = 0, count;
            // Read may return fewer bytes than asked for, so the loop continues until the buffer
            // is full or Read returns 0.
            while (total < buffer.Length && (count = stream.Read(buffer, total, buffer.Length - total)) > 0)
                total += count;
            return buffer;
        }
        
        /// <summary>
        /// Trims the path the same way as ReadPartBytes, then reads the whole entry as text;
        /// StreamReader honours a byte order mark and otherwise decodes UTF-8.
        /// </summary>
        private string ReadPartText(PackageArchives.PackageArchive archive, string uri)
        {
            int start = uri[0] == '/' ? 1 : 0;
            int length = uri.IndexOf('?');
            length = length == -1 ? uri.Length - start : length - start;
            PackageArchiveEntries.ArchiveEntry entry = archive.f60nenXeL(uri.Substring(start, length));
            StreamReader reader = new StreamReader(archive.CTA6OEGO5(entry));
            return reader.ReadToEnd();
        }
    }
}
