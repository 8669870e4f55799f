/*
 * Copies archive entries whose names start with a configured prefix into a workbook's embedded
 * files, keyed by entry name. Each match is read whole into a byte array; entries yielding no
 * bytes are skipped.
 */
using System;
using System.Text;
using System.IO;
using PackageArchives;

namespace Spreadsheet.EmbeddedFiles
{
    /// <summary>
    /// Workbook工具
    /// </summary>
    internal class EmbeddedFileCopier
    {         
        private PackageArchive resource;
        private Aspose.Cells.Workbook workbook;        

        public EmbeddedFileCopier(PackageArchive archive, Aspose.Cells.Workbook book)
        {
            resource = archive;
            workbook = book;
        }       

        /// <summary>
        /// 将名称以指定前缀开头的文件加入工作簿
        /// </summary>
        public void CopyFilesWithPrefix()
        {
           // The prefix is looked up once per call, before the loop, and applies to all entries.
           string prefix = Resources2.FeatureFlags.GetString(130488);            
           foreach(PackageArchiveEntries.ArchiveEntry atom in resource)
           {
               if (atom.GetName().StartsWith(prefix))
               {
                   System.IO.Stream stream = resource.GetStream(atom);
                   Byte[] templates = ConvertStreamToByteArray(stream);
                   if(templates.Length > 0)
                       workbook.GetEmbeddedFiles().Add((object)atom.GetName(), (object)templates);
               }
           }
        }   

    	private byte[] ConvertStreamToByteArray(Stream stream)
    	{
            // The buffer size comes from stream.Length, so the stream must report its length.
            Byte[] theByteArray = new Byte[(int)stream.Length];
            // A single Read may return fewer bytes than requested, so read until the buffer is full.
            int offset = 0;
            while (offset < theByteArray.Length)
            {
                int read = stream.Read(theByteArray, offset, theByteArray.Length - offset);
                // If the stream ends early, the unread tail stays zero and the full-size array is
                // still returned.
                if (read <= 0)
                    break;
                offset += read;
            }
            return theByteArray;
        }  
    }
}
