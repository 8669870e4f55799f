/*
 * Reads a text stream into header and body pairs, then writes them back out as one archive, either
 * to a caller's stream or to a file. ParseParts reads the source line by line and hands each
 * finished part to AddPart. AddPart keeps a part only when its transferEncoding value maps to
 * index 3 or 4, appending a header Hashtable followed by its body stream. WriteMhtml and
 * SaveMhtmlFile write a fixed preamble, then for each pair a boundary line, three header lines and
 * the raw body bytes, and end with a closing boundary. BeginPage and WriteSection work separately,
 * through the HtmlWriter created in the constructor.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using HtmlWriting;
using Resources2;

namespace HtmlExport
{
   /// <summary>
   /// Packs HTML into a single-file MHTML archive. All writes go through one HtmlWriter, and parsed
   /// parts are kept in one shared list that each parse refills.
   /// </summary>
   internal class MhtmlExporter
   {
      /// <summary>
      /// Created once in the constructor; BeginPage and WriteSection both write to it and return
      /// it, so every caller shares the one underlying stream.
      /// </summary>
      private HtmlWriter writer;
      /// <summary>
      /// Holds alternating entries, as AddPart appends them: a header Hashtable at each even index
      /// and its body stream at the next odd index. Both writers walk it in that order.
      /// </summary>
      private ArrayList parts;

      public MhtmlExporter(Stream stream, Encoding encoding)
      {
         parts = new ArrayList();
         writer = new HtmlWriter(stream, encoding);
      }

      /// <summary>
      /// Writes a fixed opening with text placed between two fixed strings, then flushes so the
      /// bytes reach the stream before the writer is handed back.
      /// </summary>
      public HtmlWriter BeginPage(string text)
      {
         writer.WriteText(FeatureFlags.IUuZohKNx(118126));
         writer.WriteIndented(FeatureFlags.IUuZohKNx(118164));
         writer.WriteIndented(FeatureFlags.IUuZohKNx(118218) + text + FeatureFlags.IUuZohKNx(118308));
         writer.WriteNewLine();
         writer.WriteIndented(FeatureFlags.IUuZohKNx(118314));
         writer.WriteNewLine();
         writer.FlushWriter();
         return writer;
      }

      /// <summary>
      /// The finally block closes the writer when close is true, even if a write threw. The
      /// returned writer is then closed, and any further write through it throws
      /// ObjectDisposedException.
      /// </summary>
      public HtmlWriter WriteSection(string text, bool close)
      {
         try
         {
            writer.WriteNewLine();
            writer.WriteIndented(text + FeatureFlags.IUuZohKNx(118826));
            writer.FlushWriter();
         }
         finally
         {
            if (writer != null)
            {
               if (close)
               {
                  writer.CloseWriter();
               }
            }
         }
         return writer;
      }

      /// <summary>
      /// Skips all work when flag 3396 is set, while SaveMhtmlFile needs flag 3400 set to run. Any
      /// exception is passed on to the caller, so a failure is not taken for a written archive.
      /// </summary>
      public void WriteMhtml(Stream output, Stream source, Encoding encoding, string boundary)
      {
         if (FeatureFlags.iew(3396))
         {
            return;
         }
         StreamWriter streamWriter = null;
         string firstHeader = FeatureFlags.IUuZohKNx(118834);
         string encodingHeader = FeatureFlags.IUuZohKNx(118870);
         string thirdHeader = FeatureFlags.IUuZohKNx(118924);
         try
         {
            // Parsing finishes before output is wrapped, so a parse error leaves output unwritten.
            ArrayList partList = ParseParts(source, encoding);
            streamWriter = new StreamWriter(output, encoding);
            streamWriter.WriteLine(FeatureFlags.IUuZohKNx(118952));
            streamWriter.WriteLine(FeatureFlags.IUuZohKNx(118990));
            // Substring(2) drops the first two characters of boundary for this line only, so
            // "--abc" gives "abc", while the delimiter lines below use the full value. A boundary
            // shorter than two characters throws here.
            streamWriter.WriteLine(FeatureFlags.IUuZohKNx(119044) + boundary.Substring(2) + FeatureFlags.IUuZohKNx(119134));
            streamWriter.WriteLine();
            streamWriter.WriteLine(FeatureFlags.IUuZohKNx(119140));
            streamWriter.WriteLine();
            streamWriter.Flush();
            MemoryStream content = null;
            for (int i = 0; i < partList.Count; i++)
            {
               Hashtable headers = (Hashtable)partList[i];
               streamWriter.WriteLine(boundary);
               // A header name missing from the Hashtable gives null, which concatenates as
               // nothing, so the line is still written with an empty value.
               streamWriter.WriteLine(firstHeader + FeatureFlags.IUuZohKNx(119652) + headers[firstHeader]);
               streamWriter.WriteLine(encodingHeader + FeatureFlags.IUuZohKNx(119658) + headers[encodingHeader]);
               streamWriter.WriteLine(thirdHeader + FeatureFlags.IUuZohKNx(119664) + headers[thirdHeader]);
               streamWriter.WriteLine();
               // The StreamWriter buffers text, so it must be flushed before raw bytes go to
               // BaseStream; otherwise the body would land ahead of header lines still sitting in
               // the buffer.
               streamWriter.Flush();
               // Steps past the header entry to its paired body. A list with an odd number of
               // entries would fail on this cast or index, and that failure is passed on.
               i++;
               content = (MemoryStream)partList[i];
               // Copies the first Length bytes of the stream's internal buffer, whatever its
               // Position, without re-encoding them. The writers cast each body to MemoryStream
               // and close it afterwards, so a parts list can be written only once before it is
               // parsed again.
               streamWriter.BaseStream.Write(content.GetBuffer(), 0, (int)content.Length);
               streamWriter.Flush();
               content.Close();
            }
            streamWriter.WriteLine(boundary + FeatureFlags.IUuZohKNx(119670));
            streamWriter.Flush();
            // Rewinds output so the caller can read the archive from its start, which needs a
            // seekable output. streamWriter is never closed here, so output stays open for that
            // read.
            output.Position = 0L;
         }
         catch
         {
            throw;
         }
      }

      /// <summary>
      /// Same layout as WriteMhtml, but written to the file at path. Missing parent directories are
      /// created, FileMode.Create replaces an existing file, and the finally block closes the
      /// writer, and with it the file, even when writing fails.
      /// </summary>
      public void SaveMhtmlFile(string path, Stream source, Encoding encoding, string boundary)
      {
         if (!FeatureFlags.iew(3400))
         {
            return;
         }
         StreamWriter streamWriter = null;
         string firstHeader = FeatureFlags.IUuZohKNx(119678);
         string encodingHeader = FeatureFlags.IUuZohKNx(119714);
         string thirdHeader = FeatureFlags.IUuZohKNx(119768);
         try
         {
            ArrayList partList = ParseParts(source, encoding);
            // GetDirectoryName returns null for a root path and an empty string for a bare file
            // name; no directory is created in either case.
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
            {
               Directory.CreateDirectory(directory);
            }
            FileStream fileStream = new FileStream(path, FileMode.Create);
            streamWriter = new StreamWriter((Stream)fileStream, encoding);
            streamWriter.WriteLine(FeatureFlags.IUuZohKNx(119796));
            streamWriter.WriteLine(FeatureFlags.IUuZohKNx(119834));
            streamWriter.WriteLine(FeatureFlags.IUuZohKNx(119888) + boundary.Substring(2) + FeatureFlags.IUuZohKNx(119978));
            streamWriter.WriteLine();
            streamWriter.WriteLine(FeatureFlags.IUuZohKNx(119984));
            streamWriter.WriteLine();
            streamWriter.Flush();
            MemoryStream content = null;
            for (int i = 0; i < partList.Count; i++)
            {
               Hashtable headers = (Hashtable)partList[i];
               streamWriter.WriteLine(boundary);
               streamWriter.WriteLine(firstHeader + FeatureFlags.IUuZohKNx(120496) + headers[firstHeader]);
               streamWriter.WriteLine(encodingHeader + FeatureFlags.IUuZohKNx(120502) + headers[encodingHeader]);
               streamWriter.WriteLine(thirdHeader + FeatureFlags.IUuZohKNx(120508) + headers[thirdHeader]);
               streamWriter.WriteLine();
               streamWriter.Flush();
               i++;
               content = (MemoryStream)partList[i];
               streamWriter.BaseStream.Write(content.GetBuffer(), 0, (int)content.Length);
               streamWriter.Flush();
               content.Close();
            }
            streamWriter.WriteLine(boundary + FeatureFlags.IUuZohKNx(120514));
            streamWriter.Flush();
         }
         finally
         {
            streamWriter?.Close();
         }
      }

      /// <summary>
      /// Clears and refills the shared parts list, then returns it.
      /// Errors stop parsing and are passed on to the caller.
      /// </summary>
      private ArrayList ParseParts(Stream source, Encoding encoding)
      {
         // The same list object is returned on every call, so clearing it here also empties a list
         // handed out by an earlier call.
         parts.Clear();
         // Closing this reader in the finally block also closes source, so each source stream can
         // be parsed only once.
         StreamReader reader = new StreamReader(source, encoding);
         string firstHeader = FeatureFlags.IUuZohKNx(120522);
         string encodingHeader = FeatureFlags.IUuZohKNx(120558);
         string thirdHeader = FeatureFlags.IUuZohKNx(120612);
         string boundaryKey = FeatureFlags.IUuZohKNx(120640);
         // Counts passes of the outer loop, not lines read. The inner loop reads lines on its own,
         // so once a part has started, this count falls behind the true line position.
         int lineNumber = 0;
         string boundary = null;
         bool inPart = false;
         Stream partStream = null;
         StreamWriter partWriter = null;
         bool singlePart = false;
         string firstValue = null;
         string transferEncoding = null;
         string thirdValue = null;
         Hashtable headers = null;
         try
         {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
               // Only the third outer pass decides the mode. If its line holds boundaryKey, the
               // rest of the line after the key becomes boundary. If not, the source is handled as
               // a single part starting at that line.
               if (lineNumber == 2)
               {
                  if (line.IndexOf(boundaryKey) > -1)
                  {
                     boundary = line.Substring(line.IndexOf(boundaryKey) + boundaryKey.Length);
                     if (boundary.StartsWith(FeatureFlags.IUuZohKNx(120662)) && boundary.StartsWith(FeatureFlags.IUuZohKNx(120668)))
                     {
                        boundary = boundary.Substring(1, boundary.Length - 2);
                     }
                  }
                  else
                  {
                     singlePart = (inPart = true);
                  }
               }
               // Once this returns true, inPart stays true for the rest of the parse, so every
               // later outer pass starts a new part with the line it read.
               if (MimeLineReading.MimeLines.ht6N2UlnT(line, boundary))
               {
                  inPart = true;
               }
               if (inPart)
               {
                  // Each part gets its own stream and header table, and the three values are reset
                  // so nothing from the previous part reaches AddPart.
                  int partLine = 0;
                  string current = line;
                  partStream = new MemoryStream();
                  // Uses StreamWriter's default UTF-8, not the encoding argument, to write body
                  // text.
                  partWriter = new StreamWriter(partStream);
                  firstValue = null;
                  transferEncoding = null;
                  thirdValue = null;
                  headers = new Hashtable();
                  bool boundaryFound = false;
                  // Reads from the same reader as the outer loop, so lines consumed here are never
                  // seen there. A line that passes the boundary check ends the part and is itself
                  // consumed.
                  while (current != null)
                  {
                     // Header prefixes are checked on every line of the part, body lines included.
                     // Hashtable.Add throws ArgumentException when the same header appears twice
                     // in one part, and that ends the parse.
                     if (current.StartsWith(firstHeader))
                     {
                        firstValue = MimeLineReading.MimeLines.DdjZACZMU(current);
                        headers.Add((object)firstHeader, (object)firstValue);
                     }
                     if (current.StartsWith(encodingHeader))
                     {
                        transferEncoding = MimeLineReading.MimeLines.DdjZACZMU(current);
                        headers.Add((object)encodingHeader, (object)transferEncoding);
                     }
                     if (current.StartsWith(thirdHeader))
                     {
                        thirdValue = MimeLineReading.MimeLines.DdjZACZMU(current);
                        headers.Add((object)thirdHeader, (object)thirdValue);
                     }
                     // The first four lines of a part (partLine 0 to 3) are never written to the
                     // body and can never end it. From the fifth line on, each line is copied with
                     // WriteLine, so bodies use the platform newline whatever the source used.
                     if (partLine > 3)
                     {
                        if (MimeLineReading.MimeLines.ht6N2UlnT(current, boundary))
                        {
                           boundaryFound = true;
                           break;
                        }
                        partWriter.WriteLine(current);
                     }
                     partLine++;
                     current = reader.ReadLine();
                  }
                  // A part is kept here only when a boundary ended it; running out of lines first
                  // drops it, unless singlePart is set.
                  if (boundaryFound)
                  {
                     partWriter.Flush();
                     partStream.Position = 0L;
                     AddPart(partStream, headers, transferEncoding, encoding);
                     // Closing partWriter also closes partStream, and this happens only after
                     // AddPart has run.
                     if (transferEncoding == FeatureFlags.IUuZohKNx(120674))
                     {
                        partWriter.Close();
                     }
                  }
               }
               lineNumber++;
               // In single-part mode, the part the inner loop collected is added here after that
               // loop stops, whether or not a boundary ended it.
               if (singlePart)
               {
                  partWriter.Flush();
                  partStream.Position = 0L;
                  AddPart(partStream, headers, transferEncoding, encoding);
                  if (transferEncoding == FeatureFlags.IUuZohKNx(120674))
                  {
                     partWriter.Close();
                  }
               }
            }
         }
         catch
         {
            throw;
         }
         finally
         {
            reader?.Close();
         }
         return parts;
      }

      private void AddPart(Stream content, Hashtable headers, string transferEncoding, Encoding encoding)
      {
         // Nothing is added when FeatureFlags.iew(3404) is true or transferEncoding is null, so
         // such parts never reach the writers.
         if (FeatureFlags.iew(3404))
         {
            return;
         }
         string text = transferEncoding;
         if (text == null)
         {
            return;
         }
         // Built on first use and kept in Caches.LookupCache.HeaderIndex for later calls. It maps
         // six fixed strings to 0 through 5, and lookup is case-sensitive, so a value differing
         // only in case adds nothing.
         if (Caches.LookupCache.HeaderIndex == null)
         {
            Dictionary<string, int> index = new Dictionary<string, int>(6);
            index.Add(FeatureFlags.IUuZohKNx(120710), 0);
            index.Add(FeatureFlags.IUuZohKNx(120722), 1);
            index.Add(FeatureFlags.IUuZohKNx(120734), 2);
            index.Add(FeatureFlags.IUuZohKNx(120750), 3);
            index.Add(FeatureFlags.IUuZohKNx(120786), 4);
            index.Add(FeatureFlags.IUuZohKNx(120802), 5);
            Caches.LookupCache.HeaderIndex = index;
         }
         int value;
         if (Caches.LookupCache.HeaderIndex.TryGetValue(text, out value))
         {
            // Only indexes 3 and 4 keep the part, and both add headers before the body so the list
            // stays in header and body pairs. Indexes 0, 1, 2 and 5 drop the part.
            switch (value)
            {
               case 3:
                  // Stores the stream that MimeDecoder.ht6N2UlnT returns instead of content
                  // itself. The writers later cast that stream to MemoryStream.
                  Stream decoded = MimeDecoding.MimeDecoder.ht6N2UlnT(content, encoding);
                  parts.Add((object)headers);
                  parts.Add((object)decoded);
                  return;
               case 4:
                  parts.Add((object)headers);
                  parts.Add((object)content);
                  return;
               default:
                  return;
            }
         }
      }
   }
}
