/*
 * Adds XML digital signatures to a zipped package held in a stream and rewrites that stream with
 * the result. SignStream opens the package and builds a signature markup tree with one numbered
 * block per signature in the collection, then appends qualifying properties. It writes that tree,
 * an optional manifest part and an updated content-types part into a fresh in-memory archive,
 * merges those entries into the original package (replacing same-named ones), and copies the saved
 * package back over the input. Each block nests a signed-info element (two SHA-1 digests), an RSA
 * signature value over it, certificate data, a key-info element of per-part digests and a
 * properties element. Instance state is one SHA-1 provider, one digest-method node, and
 * currentSignature, which SignatureObject sets before CreateKeyInfo reads it. Canonicalization
 * goes through the static ADCABkU41OwLu6j2jcj.XmlHelpers under a lock on its SyncRoot, with Reset
 * called first each time.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Aspose.Cells.DigitalSignatures;

namespace DigitalSigning
{
    /// <summary>
    /// The instance keeps its SHA-1 provider and current signature between calls, so the private
    /// builders below rely on being called in the order SignatureObject uses.
    /// </summary>
    class DigitalSignatureBuilder
    {
        /// <summary>
        /// Set once by the constructor and never null afterwards; CreateSignature enumerates it in
        /// order and numbers the blocks from 1.
        /// </summary>
        DigitalSignatureCollection signatures;
        /// <summary>
        /// The one hasher for every digest here: each part's bytes, each canonicalized manifest,
        /// the key-info and properties digests, and the hash that is RSA-signed.
        /// </summary>
        SHA1CryptoServiceProvider sha1;
        /// <summary>
        /// Built once with a single attribute; the same node instance is attached as a child of
        /// every reference element made by CreateManifestReference.
        /// </summary>
        App.Markup.Empty.EmptyElementNode digestMethodNode;
        /// <summary>
        /// Must be assigned before SignatureTimeComment runs, because that method reads SignTime
        /// from it; SignatureObject assigns it just before calling CreateKeyInfo.
        /// </summary>
        DigitalSignature currentSignature;
        /// <summary>
        /// Applied in AddQualifyingProperties to each signature header's text; a match is used only
        /// when it yields exactly three groups, the whole match plus two captures.
        /// </summary>
        Regex signatureNamePattern;
        /// <summary>
        /// Throws when signs is null; otherwise stores it and prepares the shared hasher, name
        /// pattern and digest-method node for every later signing call.
        /// </summary>
        public DigitalSignatureBuilder (DigitalSignatureCollection signs) {
            // Called before any resource string lookup in this constructor.
            Runtime3.Bootstrap.Initialize();
            sha1 = new SHA1CryptoServiceProvider();
            signatureNamePattern = new Regex(Resources2.FeatureFlags.GetString(284966));
            // The hasher and regex are already created at this point, so a null collection still
            // costs their construction before the exception.
            if (signs == null)
                throw new Exception(Resources2.FeatureFlags.GetString(285006));
            signatures = signs;
            digestMethodNode = new App.Markup.Empty.EmptyElementNode(Resources2.FeatureFlags.GetString(285062));
            digestMethodNode.Attributes.Add (new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(285090), Resources2.FeatureFlags.GetString(285112)));
        }         
        /// <summary>
        /// The stream must be readable, seekable and writable: it is opened as an archive, then
        /// rewound, truncated and overwritten with the signed package.
        /// </summary>
        public void SignStream(Stream workbook)
        {
            CreateSignatureInformation(workbook);
        }
        /// <summary>
        /// Returns one element with two children: the public key as XML and the certificate's DER
        /// bytes in base64, wrapped between two fixed strings.
        /// </summary>
        App.Markup.Element.ElementNode CreateCertificateNode (DigitalSignature sign)
        {
            App.Markup.Element.ElementNode publicKeyNode = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(285192), "");
            // ToXmlString(false) exports only the public parameters, so no private key material
            // enters the signature markup.
            string publicKey = sign.Certificate.PublicKey.Key.ToXmlString(false);
            App.Markup.Element.ElementNode keyValueNode = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(285210), publicKey);
            publicKeyNode.AddChild (keyValueNode);
            string certStr = Convert.ToBase64String(sign.Certificate.RawData);
            App.Markup.Element.ElementNode xData = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(285230), Resources2.FeatureFlags.GetString(285250) + certStr + Resources2.FeatureFlags.GetString(285288));
            publicKeyNode.AddChild (xData);
            return publicKeyNode;
        }
        /// <summary>
        /// Builds a reference element for one package entry: a type attribute, the shared
        /// digest-method node, and a digest value holding the base64 SHA-1 of the entry's bytes.
        /// </summary>
        App.Markup.Element.ElementNode CreateManifestReference (PackageArchives.PackageArchive documentList, string uri, string type)
        {
            byte[] manifestHash = null;
            // The empty-uri and zero-length checks return null only inside this branch, and
            // callers pass the result straight to AddChild.
            if (!Resources2.FeatureFlags.IsSet(13960))
            {
                if (uri == null || uri.Length <= 0)
                    return null;
                PackageArchiveEntries.ArchiveEntry file = documentList.GetEntry(uri);
                if (file.GetLength() <= 0)
                    return null;
                Stream st = documentList.OpenEntry(file);
                // ComputeHash reads the entry stream to its end, so the digest covers the whole
                // stored part.
                manifestHash = sha1.ComputeHash(st);                
            }
            App.Markup.Element.ElementNode reference = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(285328), "");
            reference.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(285350), type));
            reference.AddChild(digestMethodNode);
            // A SHA-1 digest is 20 bytes, which encodes to 28 base64 characters: seven 4-character
            // groups, the last ending in one '=' pad.
            App.Markup.Element.ElementNode dih = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(285360), Convert.ToBase64String(manifestHash));
            reference.AddChild(dih);
            return reference;

        }

        /// <summary>
        /// Formats currentSignature.SignTime with a resource format string and wraps it between two
        /// fixed strings as the text of one element.
        /// </summary>
        App.Markup.Element.ElementNode SignatureTimeComment ()
        {
            DateTime sigTime = currentSignature.SignTime;
            string time = sigTime.ToString (Resources2.FeatureFlags.GetString(285386));
            string sigComments = Resources2.FeatureFlags.GetString(285430) + time + Resources2.FeatureFlags.GetString(285742);
            
            return new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(285858), sigComments);
        }
        /// <summary>
        /// Builds a manifest element for one XML part: its attribute is '/' + the entry name + a
        /// suffix, its children describe the part's filtered child nodes, and a SHA-1 digest of the
        /// canonicalized element is appended last.
        /// </summary>
        App.Markup.Element.ElementNode CreateSignedInfoManifest (PackageArchives.PackageArchive documentList, PackageArchiveEntries.ArchiveEntry manifestFile)
        {
            XmlDocument manifestDoc = new XmlDocument ();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // part.
            manifestDoc.XmlResolver = null;
            manifestDoc.Load(documentList.OpenEntry(manifestFile));

            App.Markup.Element.ElementNode manifest = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(285900), "");
            // For an entry named a.xml the attribute value starts with "/a.xml", followed by the
            // fixed suffix.
            manifest.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(285922), '/' + manifestFile.GetName() + Resources2.FeatureFlags.GetString(285932)));

            App.Markup.Element.ElementNode etc = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(286074), "");
            manifest.AddChild (etc);

            App.Markup.Element.ElementNode objectRef = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(286098), "");
            objectRef.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(286120), Resources2.FeatureFlags.GetString(286142)));
            etc.AddChild (objectRef);

            App.Markup.Empty.EmptyElementNode tst = new App.Markup.Empty.EmptyElementNode(Resources2.FeatureFlags.GetString(286282));
            tst.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(286304), Resources2.FeatureFlags.GetString(286326)));
            etc.AddChild(tst);

            // Index 1 is taken as the root element, which holds when the part begins with an XML
            // declaration followed directly by the root.
            XmlElement node = (XmlElement)manifestDoc.ChildNodes[1];
            foreach (XmlNode ch in node.ChildNodes)
            {
                // GetAttribute can return null here, and the null check keeps nodes lacking the
                // attribute from being skipped by this test.
                string uri = ADCABkU41OwLu6j2jcj.XmlHelpers.GetAttribute(ch, Resources2.FeatureFlags.GetString(286424));
                if (uri != null && uri.StartsWith(Resources2.FeatureFlags.GetString(286448)))
                    continue;
                string mimetype = ADCABkU41OwLu6j2jcj.XmlHelpers.GetAttribute(ch, Resources2.FeatureFlags.GetString(286468));
                // Only children with a non-empty mimetype outside the excluded prefix get an entry
                // under objectRef; the rest are left out of the manifest.
                if (mimetype != null && mimetype.Length > 0 && !mimetype.StartsWith (Resources2.FeatureFlags.GetString(286484)))
                {
                    App.Markup.Empty.EmptyElementNode xtm = new App.Markup.Empty.EmptyElementNode(Resources2.FeatureFlags.GetString(286506));
                    // The new element's single attribute value is read from the child node with a
                    // third attribute name.
                    xtm.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(286564), ADCABkU41OwLu6j2jcj.XmlHelpers.GetAttribute(ch, Resources2.FeatureFlags.GetString(286584))));
                    objectRef.AddChild (xtm);
                }
            }
            string canonicalText = "";
            Hashtable hashtable;
            // The helper's state is static, so the lock serializes Reset and canonicalization
            // across threads; the finally releases it even when canonicalization throws.
            Monitor.Enter (hashtable = ADCABkU41OwLu6j2jcj.XmlHelpers.SyncRoot);
            try
            {
                ADCABkU41OwLu6j2jcj.XmlHelpers.Reset();
                string rr = "";
                // The element is serialized here, before the digest-method and digest-value
                // children are added below, so the digest covers only the nodes built so far.
                manifest.AppendText(ref rr);
                ADCABkU41OwLu6j2jcj.XmlHelpers.CanonicalizeManifest(rr, ref canonicalText, documentList);
            
            }
            finally
            {
                Monitor.Exit(hashtable);
            }

            App.Markup.Empty.EmptyElementNode dih = new App.Markup.Empty.EmptyElementNode(Resources2.FeatureFlags.GetString(286592));
            dih.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(286620), Resources2.FeatureFlags.GetString(286642)));
            manifest.AddChild (dih);
            // The digest is taken over the UTF-8 bytes of the canonical text, not the raw
            // serialized text.
            byte[] bytes2 = sha1.ComputeHash (System.Text.Encoding.UTF8.GetBytes(canonicalText));
            App.Markup.Element.ElementNode dm1 = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(286722), Convert.ToBase64String(bytes2));
            manifest.AddChild (dm1);
            return manifest;
        }

        /// <summary>
        /// Reorders the children by the value of their first attribute, using SortedList's default
        /// string comparer; does nothing when IsSet(13964) is true.
        /// </summary>
        void SortChildren (App.Markup.Element.ElementNode root)
        {
            if (Resources2.FeatureFlags.IsSet(13964))
                return;
            SortedList sortedChildren = new SortedList();
            foreach (App.Markup.Element.ElementNode node in root.Children)
            {
                // Each child must be an ElementNode with at least one attribute; for references
                // this is the type string, for manifests the '/'-prefixed name, and two children
                // with equal values make SortedList.Add throw ArgumentException.
                App.Markup.Pairs.NamePair att = (App.Markup.Pairs.NamePair)node.Attributes[0];
                sortedChildren.Add(att.Value, node);
            }
            // The list holds every child, so clearing and re-adding in key order loses none of
            // them.
            root.Children.Clear();
            foreach (object key in sortedChildren.Keys)
                root.AddChild((App.Markup.Element.ElementNode)sortedChildren[key]);
        }
        /// <summary>
        /// Builds the key-info element: a data child holding one manifest element per matching XML
        /// part plus one reference per listed part, followed by the signing-time element.
        /// </summary>
        App.Markup.Element.ElementNode CreateKeyInfo (PackageArchives.PackageArchive documentList)
        {
            App.Markup.Element.ElementNode keyInfoNode = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(286748), "");
            keyInfoNode.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(286764), Resources2.FeatureFlags.GetString(286772)));
            keyInfoNode.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(286806), Resources2.FeatureFlags.GetString(286832)));

            App.Markup.Element.ElementNode data = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(286964), "");
            // Reads currentSignature, so SignatureObject must have set it first.
            App.Markup.Element.ElementNode sigTime = SignatureTimeComment();
            keyInfoNode.AddChild(data);
            keyInfoNode.AddChild(sigTime);
            // Only entries whose name contains the fixed substring and that are XML parts get a
            // manifest element.
            foreach (PackageArchiveEntries.ArchiveEntry m in documentList)
                if (m.GetName ().Contains (Resources2.FeatureFlags.GetString(286984)) && m.IsXmlPart())
                    data.AddChild (CreateSignedInfoManifest(documentList, m));
            PackageArchiveEntries.ArchiveEntry skf = documentList.GetEntry(Resources2.FeatureFlags.GetString(287000));
            XmlDocument mft = new XmlDocument ();
            mft.XmlResolver = null;
            mft.Load (documentList.OpenEntry(skf));
            // As in CreateSignedInfoManifest, child index 1 is taken as the root element.
            XmlNode mftNode = mft.ChildNodes[1];
            Hashtable rels = new Hashtable ();
            Hashtable exts = new Hashtable();
            foreach (XmlElement el in mftNode.ChildNodes)
            {
                if (el.Name == Resources2.FeatureFlags.GetString(287042))
                {
                    string pth = ADCABkU41OwLu6j2jcj.XmlHelpers.GetAttribute(el, Resources2.FeatureFlags.GetString(287062));
                    string type = ADCABkU41OwLu6j2jcj.XmlHelpers.GetAttribute(el, Resources2.FeatureFlags.GetString(287082));
                    // Paths are first given the fixed prefix, then keyed with leading '/'
                    // characters trimmed, so "/a/b.xml" is stored under "a/b.xml" to match archive
                    // entry names.
                    if (!pth.StartsWith (Resources2.FeatureFlags.GetString(287108)))
                        pth = Resources2.FeatureFlags.GetString(287114) + pth;
                    // The value combines the path, a separator and the type; a later element with
                    // the same path overwrites the earlier one.
                    rels[pth.TrimStart(new char[] { '/' })] = pth + Resources2.FeatureFlags.GetString(287120) + type;
                }
                else if (el.Name == Resources2.FeatureFlags.GetString(287150))
                {
                    string ex = ADCABkU41OwLu6j2jcj.XmlHelpers.GetAttribute(el, Resources2.FeatureFlags.GetString(287168));
                    string type = ADCABkU41OwLu6j2jcj.XmlHelpers.GetAttribute(el, Resources2.FeatureFlags.GetString(287190));
                    // The lookup below uses Path.GetExtension, which keeps the leading dot (".png"
                    // for "a/b.png"), so a key only matches when the prefix plus ex has that form.
                    exts[Resources2.FeatureFlags.GetString(287216) + ex] = Resources2.FeatureFlags.GetString(287222) + type;
                }
            }
            try
            {
                // An exact path match in rels wins over an extension match in exts; entries in
                // neither map, or excluded by the name tests, get no reference.
                foreach (PackageArchiveEntries.ArchiveEntry n in documentList)
                    if (!n.GetName().EndsWith (Resources2.FeatureFlags.GetString(287252))
                        && n.GetName () != Resources2.FeatureFlags.GetString(287266) && n.GetName().StartsWith (Resources2.FeatureFlags.GetString(287308)))
                        if (rels[n.GetName()] != null)
                            data.AddChild (CreateManifestReference(documentList, n.GetName(), (string)rels[n.GetName()]));                    
                        else if (exts[System.IO.Path.GetExtension(n.GetName())] != null)
                            data.AddChild (CreateManifestReference(documentList, n.GetName(), Resources2.FeatureFlags.GetString(287318) + n.GetName() + (string)exts[System.IO.Path.GetExtension(n.GetName())]));
                
            }
            catch
            {
                throw;
            }
            // Sorting makes the order of data's children follow their first-attribute values
            // instead of archive enumeration order; the manifest elements added earlier are sorted
            // too.
            SortChildren(data);
            return keyInfoNode;
        }

        /// <summary>
        /// Places signature.Comments between two fixed strings as the text of one element that
        /// carries a single attribute.
        /// </summary>
        App.Markup.Element.ElementNode CreateSignatureProperties (DigitalSignature signature)
        {
            string certTime = Resources2.FeatureFlags.GetString(287324) + signature.Comments + Resources2.FeatureFlags.GetString(287862);
            App.Markup.Element.ElementNode prop = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(289136), certTime);
            prop.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(289152), Resources2.FeatureFlags.GetString(289160)));
            return prop;
        }

        /// <summary>
        /// Assembles one signature block; key info and properties are built before signed info
        /// because signed info embeds their digests.
        /// </summary>
        App.Markup.Documents.TextNode SignatureObject(PackageArchives.PackageArchive documentList, DigitalSignature sig, int index)
        {
            App.Markup.Documents.TextNode objectRoot = null;
            App.Markup.Element.ElementNode sigNode = null;
            App.Markup.Element.ElementNode keyInfo = null;
            App.Markup.Element.ElementNode properties = null;
            App.Markup.Element.ElementNode signedInfo = null;
            if (!Resources2.FeatureFlags.IsSet(13968))
            {
                // Must precede CreateKeyInfo, whose time element reads currentSignature.
                currentSignature = sig;
                objectRoot = new App.Markup.Documents.TextNode();
                sigNode = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(289192), "");
                sigNode.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(289214), Resources2.FeatureFlags.GetString(289222)));
                sigNode.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(289262), Resources2.FeatureFlags.GetString(289276)));
                keyInfo = CreateKeyInfo(documentList);
                properties = CreateSignatureProperties(sig);
                // The digests are taken from keyInfo and properties as they stand now, so neither
                // may change after this call without invalidating signedInfo.
                signedInfo = CreateSignatureTimeStamp(keyInfo, properties);
            }
            sigNode.AddChild (signedInfo);
            // The signature value is computed over signedInfo, so signedInfo must already be final
            // when this child is created.
            sigNode.AddChild (CreateSignatureValue(sig, signedInfo));
            sigNode.AddChild (CreateCertificateNode(sig));
            sigNode.AddChild (keyInfo);
            sigNode.AddChild (properties);
            objectRoot.AddChild (sigNode);
            return objectRoot;
        }

        /// <summary>
        /// Encodes bytes as base64 in chunks of up to 72 characters, each preceded by a fixed
        /// string.
        /// </summary>
        string CreateBase64String (byte[] bytes)
        {
            string base64 = Convert.ToBase64String(bytes);
            string result = "";
            while (true)
            {
                // A 256-byte signature encodes to 344 characters, giving chunks of 72, 72, 72, 72
                // and 56; the loop ends on the short chunk.
                string newline = base64.Substring(0, Math.Min (72, base64.Length));
                result += Resources2.FeatureFlags.GetString(289348) + newline;
                // When the length is an exact multiple of 72, the final pass takes an empty chunk
                // and appends the prefix alone; empty input yields the prefix once.
                if (newline.Length < 72)
                    break;
                base64 = base64.Substring(72);
            }
            return result;
        }

        /// <summary>
        /// Serializes and canonicalizes the signed-info element, hashes the UTF-8 text with SHA-1
        /// and signs that hash with PKCS#1 v1.5 using the certificate's private key.
        /// </summary>
        App.Markup.Element.ElementNode CreateSignatureValue (DigitalSignature sig,  App.Markup.Element.ElementNode dih)
        {
            string signedInfo = "";
            string signedInfoCText = "";
            dih.AppendText(ref signedInfoCText);
            Hashtable hashtable;
            Monitor.Enter (hashtable = ADCABkU41OwLu6j2jcj.XmlHelpers.SyncRoot);
            try
            {
                ADCABkU41OwLu6j2jcj.XmlHelpers.Reset();
                ADCABkU41OwLu6j2jcj.XmlHelpers.Canonicalize(signedInfoCText, ref signedInfo);
            
            }
            finally
            {
                Monitor.Exit(hashtable);
            }
            // The certificate must carry an RSA private key; any other key type makes the
            // formatter throw.
            AsymmetricAlgorithm rac = sig.Certificate.PrivateKey;
            RSAPKCS1SignatureFormatter rsaPKCS1SignatureFormatter = new RSAPKCS1SignatureFormatter(rac);
            // The name set here must name the algorithm that produced the hash passed to
            // CreateSignature, which is the shared SHA-1 provider.
            rsaPKCS1SignatureFormatter.SetHashAlgorithm(Resources2.FeatureFlags.GetString(289364));
                       
            // The hash is taken over the canonical text returned by Canonicalize, not over the raw
            // serialized element.
            byte[] hash = sha1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(signedInfo));
            byte[] signature = rsaPKCS1SignatureFormatter.CreateSignature(hash);
            return new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(289376), CreateBase64String (signature));
        }

        /// <summary>
        /// Canonicalizes key info and properties in two separate locked passes, hashes each, and
        /// embeds both base64 digests in a fixed template that becomes the signed-info element.
        /// </summary>
        App.Markup.Element.ElementNode CreateSignatureTimeStamp (App.Markup.Element.ElementNode keyInfo, App.Markup.Element.ElementNode properties)
        {
            string signedInfo = "";
            string signedInfoCText = "";
            keyInfo.AppendText(ref signedInfoCText);
            Hashtable hashtable;
            Monitor.Enter (hashtable = ADCABkU41OwLu6j2jcj.XmlHelpers.SyncRoot);
            try
            {
                ADCABkU41OwLu6j2jcj.XmlHelpers.Reset();
                ADCABkU41OwLu6j2jcj.XmlHelpers.Canonicalize(signedInfoCText, ref signedInfo);
            
            }
            finally
            {
                Monitor.Exit(hashtable);
            }
                  
            // These digests hash UTF-8 bytes, like the rest of this class.
            byte[] hashedData = sha1.ComputeHash(Encoding.UTF8.GetBytes(signedInfo));

            // Both strings are emptied so the properties pass starts from nothing rather than from
            // the key-info text.
            signedInfoCText = "";
            signedInfo = "";
            properties.AppendText(ref signedInfoCText);
            Hashtable hashtable2;
            Monitor.Enter (hashtable2 = ADCABkU41OwLu6j2jcj.XmlHelpers.SyncRoot);
            try
            {
                ADCABkU41OwLu6j2jcj.XmlHelpers.Reset();
                ADCABkU41OwLu6j2jcj.XmlHelpers.Canonicalize(signedInfoCText, ref signedInfo);
            
            }
            finally
            {
                Monitor.Exit(hashtable2);
            }
            byte[] hashedData2 = sha1.ComputeHash(Encoding.UTF8.GetBytes(signedInfo));
            // The key-info digest comes first and the properties digest second; each is 28 base64
            // characters.
            string s = Resources2.FeatureFlags.GetString(289408) + Convert.ToBase64String(hashedData) + Resources2.FeatureFlags.GetString(290050) + Convert.ToBase64String(hashedData2) + Resources2.FeatureFlags.GetString(290426);
            return new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(290482), s);

        }
        /// <summary>
        /// Adds one header node per signature to a new root, its text being a prefix, the 1-based
        /// count and a suffix, so the third signature gets count 3.
        /// </summary>
        App.Markup.Stamp.TimestampNode CreateSignature(PackageArchives.PackageArchive package)
        {
            App.Markup.Stamp.TimestampNode signatureXML_document = new App.Markup.Stamp.TimestampNode(Resources2.FeatureFlags.GetString(290506));
            int count = 0;
            foreach (DigitalSignature sig in signatures)
            {
                count++;

                App.Templating.XmlPageLoader signatureHeaderNode = new App.Templating.XmlPageLoader(Resources2.FeatureFlags.GetString(290540) + count + Resources2.FeatureFlags.GetString(290580));
                signatureHeaderNode.AddChild(SignatureObject(package, sig, count));
                signatureXML_document.AddChild(signatureHeaderNode);
            }

            return signatureXML_document;            
        }
        /// <summary>
        /// Call once, directly after CreateSignature: the loop casts every child to XmlPageLoader,
        /// and this method then adds a TimestampNode child that a second pass would fail to cast.
        /// </summary>
        App.Markup.Stamp.TimestampNode AddQualifyingProperties(App.Markup.Stamp.TimestampNode signatureXML_document)
        {

            App.Markup.Element.ElementNode qualifyingPropertiesNode = new App.Markup.Element.ElementNode(Resources2.FeatureFlags.GetString(290592), "");
            qualifyingPropertiesNode.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(290622), Resources2.FeatureFlags.GetString(290636)));

            foreach (App.Templating.XmlPageLoader sb in signatureXML_document.Children)
            {                
                // Each header text built in CreateSignature is matched; headers without a
                // three-group match add nothing to the qualifying properties.
                Match match = signatureNamePattern.Match(((App.Markup.Core.MarkupNode)sb).Text);
                if (match.Groups.Count == 3)
                {
                    // Group 0 is the whole match; the signer name uses the first capture.
                    string signatureName = match.Groups[0].Value;
                    string signerName = Resources2.FeatureFlags.GetString(290760) + match.Groups [1].Value;
                    App.Markup.Empty.EmptyElementNode details = new App.Markup.Empty.EmptyElementNode(Resources2.FeatureFlags.GetString(290770));                 
                    details.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(290798), signerName));
                    details.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(290806), Resources2.FeatureFlags.GetString(290818)));
                    details.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(290998), signatureName));                    
                    qualifyingPropertiesNode.AddChild(details);
                }
            }

            // Appended after the loop, so this header is not visited by it.
            signatureXML_document.AddChild(new App.Templating.XmlPageLoader(Resources2.FeatureFlags.GetString(291014)));

            App.Markup.Stamp.TimestampNode objectNode = new App.Markup.Stamp.TimestampNode(Resources2.FeatureFlags.GetString(291070));
            signatureXML_document.AddChild(objectNode); 
            App.Templating.XmlPageLoader objectHeaderNode = new App.Templating.XmlPageLoader(Resources2.FeatureFlags.GetString(291116));
            objectNode.AddChild(objectHeaderNode);
            
            App.Markup.Documents.TextNode obj = new App.Markup.Documents.TextNode(Resources2.FeatureFlags.GetString(291194));
            objectHeaderNode.AddChild (obj);

            obj.AddChild(qualifyingPropertiesNode);
            return signatureXML_document;                        
        }

        /// <summary>
        /// Does nothing when IsSet(13972) is true; otherwise writes the new parts to a buffer
        /// archive, merges them into the opened package and replaces the stream's contents.
        /// </summary>
        void CreateSignatureInformation(Stream workbook)
        {
            if (Resources2.FeatureFlags.IsSet(13972))
                return;
            PackageArchives.PackageArchive package = PackageArchives.PackageArchive.Open (workbook);
            MemoryStream buffer = new MemoryStream ();
            Packaging.PackageArchive writer = new Packaging.PackageArchive(buffer);
            writer.SetCompression(ArchiveCompression.ArchiveSetting.Deflate);
            writer.SetEncoding(ArchiveEntryEncoding.EntryEncoding.Default);
            App.Markup.Stamp.TimestampNode doc = CreateSignature(package);
            AddQualifyingProperties(doc);
            App.Markup.Rendering.OutputWriter output = new App.Markup.Rendering.OutputWriter(writer);
            // The signature tree is written first, then the manifest and content types, all
            // through the same writer.
            doc.Write (output);
            WriteManifest(doc, package, writer);
            WriteContentTypes(doc, package, writer);
            // Flush and Finish run before the buffer is rewound and reopened, so the archive read
            // back is complete.
            writer.Flush();
            writer.Finish();
            buffer.Position = 0;
            PackageArchives.PackageArchive rewritten = PackageArchives.PackageArchive.Open (buffer);

            foreach (PackageArchiveEntries.ArchiveEntry entry in rewritten) {
                // An existing entry with the same name is removed in its own update so the add
                // that follows replaces it instead of duplicating it.
                if (package.IndexOf(entry.GetName(), false) >= 0) {
                    package.BeginUpdate ();
                    package.Remove (entry.GetName ());
                    package.CommitUpdate ();
                }
                package.BeginUpdate ();
                // Directory entries are only removed if present, never re-added.
                if (!entry.IsDirectory ()) {
                    ArchiveEntryCopying.ZipEntryAction copyAction = new ArchiveEntryCopying.ZipEntryAction (entry, rewritten) ;
                    package.Add (copyAction, entry.GetName ());
                }
                package.CommitUpdate ();
            }
            MemoryStream result = new MemoryStream();
            package.Save(result);
            workbook.Position = 0;
            // Truncating first means a shorter result leaves no trailing bytes of the old package.
            workbook.SetLength (0);
            result.WriteTo (workbook);
        }

        /// <summary>
        /// Only when IsSet(13976) is true: loads a part from the package, attaches one element with
        /// three attributes at a path, and writes the part through the shared writer.
        /// </summary>
        void WriteManifest (App.Markup.Stamp.TimestampNode doc, PackageArchives.PackageArchive package, Packaging.PackageArchive writer)
        {
            if (Resources2.FeatureFlags.IsSet(13976))
            {
                App.Templating.XmlPageLoader xmlMan = new App.Templating.XmlPageLoader(Resources2.FeatureFlags.GetString(291310));
                xmlMan.LoadDocument (package, Resources2.FeatureFlags.GetString(291336));
                App.Markup.Empty.EmptyElementNode manVersion = new App.Markup.Empty.EmptyElementNode(Resources2.FeatureFlags.GetString(291362));
                manVersion.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(291390), Resources2.FeatureFlags.GetString(291398)));
                manVersion.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(291408), Resources2.FeatureFlags.GetString(291420)));
                manVersion.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(291594), Resources2.FeatureFlags.GetString(291610)));
                       
                xmlMan.AttachUniquePath(Resources2.FeatureFlags.GetString(291666), manVersion);
                
                App.Markup.Rendering.OutputWriter output = new App.Markup.Rendering.OutputWriter(writer);
                xmlMan.Write (output);
            }
        }

        /// <summary>
        /// Expects the loaded part's first child to be a TextNode whose first child is an
        /// ElementNode with only EmptyElementNode children; removes each child having any attribute
        /// value with the fixed prefix.
        /// </summary>
        void RemoveUnsigned (App.Templating.XmlPageLoader r)
        {
            if (Resources2.FeatureFlags.IsSet(13980))
                return;
            ArrayList toRemove = new ArrayList ();
            App.Markup.Documents.TextNode val = (App.Markup.Documents.TextNode) ((App.Markup.Core.MarkupNode)r).Children[0];
            App.Markup.Element.ElementNode valueNode = (App.Markup.Element.ElementNode)val.Children[0];
            foreach (App.Markup.Empty.EmptyElementNode tst in valueNode.Children)
            {
                foreach (App.Markup.Pairs.NamePair att in tst.Attributes)
                    if (att.Value.StartsWith (Resources2.FeatureFlags.GetString(291700)))
                    {
                        toRemove.Add (tst);
                        break;
                    }
            }
           // Removal waits for this second loop so the collection is not changed while the first
           // loop enumerates it.
           foreach (App.Markup.Empty.EmptyElementNode tst in toRemove)
                valueNode.Children.Remove(tst);
        }

        /// <summary>
        /// Loads a part from the package, strips matching entries with RemoveUnsigned, adds one
        /// fixed element, then one element per signature header, and writes the part.
        /// </summary>
        void WriteContentTypes (App.Markup.Stamp.TimestampNode doc, PackageArchives.PackageArchive list, Packaging.PackageArchive writer)
        {            
            if (Resources2.FeatureFlags.IsSet(13984))
                return;
            App.Templating.XmlPageLoader node = new App.Templating.XmlPageLoader(Resources2.FeatureFlags.GetString(291818));
            node.LoadDocument (list, Resources2.FeatureFlags.GetString(291860));
            RemoveUnsigned(node);
            App.Markup.Empty.EmptyElementNode tst = new App.Markup.Empty.EmptyElementNode(Resources2.FeatureFlags.GetString(291902));
            tst.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(291920), Resources2.FeatureFlags.GetString(291942)));
            tst.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(291954), Resources2.FeatureFlags.GetString(291980)));
            node.AttachAtPath (Resources2.FeatureFlags.GetString(292110), tst);
            
            // Only XmlPageLoader children are considered, so the object node from
            // AddQualifyingProperties is skipped by the type test while the plain header it added
            // is still checked.
            foreach (App.Markup.Core.MarkupNode p in doc.Children)
                if (p is App.Templating.XmlPageLoader)
                {
                    App.Templating.XmlPageLoader xmlnode = (App.Templating.XmlPageLoader)p;
                    if (((App.Markup.Core.MarkupNode)xmlnode).Text.StartsWith(Resources2.FeatureFlags.GetString(292128)))
                    {
                        App.Markup.Empty.EmptyElementNode tsn = new App.Markup.Empty.EmptyElementNode(Resources2.FeatureFlags.GetString(292168));                       
                        // The attribute value is a prefix plus the header text, which itself was
                        // built as prefix + count + suffix in CreateSignature.
                        tsn.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(292188), Resources2.FeatureFlags.GetString(292208) + ((App.Markup.Core.MarkupNode)xmlnode).Text));
                        tsn.Attributes.Add(new App.Markup.Pairs.NamePair(Resources2.FeatureFlags.GetString(292214), Resources2.FeatureFlags.GetString(292240)));
                        node.AttachAtPath(Resources2.FeatureFlags.GetString(292390), tsn);
                    }
                }
            
            App.Markup.Rendering.OutputWriter output = new App.Markup.Rendering.OutputWriter(writer);
            node.Write (output);
         
        }
    }
}
