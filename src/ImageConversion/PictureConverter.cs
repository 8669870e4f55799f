/*
 * Holds one picture for an Office drawing store as a format code, a PictureHeader and an ImageData
 * payload, together with a pixel width, height and dpi. LoadImage takes raw image bytes, asks
 * ReadHeaderInfo for the format and scaled size, turns GIF and unrecognised formats into PNG,
 * packs metafiles with PictureCodec.cma, and fills the header with a value from
 * ByteTransform.Decode. WriteHeader and BuildRecord lay the stored state out as little-endian
 * binary records, and ParseRecord reads the BuildRecord layout back to recover the format code,
 * size and dpi. BuildPayload and GetImageFormat turn the stored payload back into a usable image
 * and its ImageFormat. LoadImage, ParseRecord or CopyFrom set width, height, dpi and formatCode,
 * and the writers and BuildPayload read them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ImageConversion
{
    /// <summary>
    /// 用于 Office 文档的图像数据对象，由图片头和 blip 数据组成。
    /// </summary>
    internal class PictureConverter
    {
        /// <summary>
        /// Code tested by every switch here, as ReadHeaderInfo assigns it: 2 EMF, 3 WMF, 5 JPEG, 6
        /// PNG, 0xFD GIF, 0xFE Wmz, and 1 for BMP, icon, TIFF or unknown input; ParseRecord can
        /// also set 4 and 7.
        /// </summary>
        private byte formatCode; //图片类型
        private DrawingPictureHeaders.PictureHeader header;
        private DrawingPictureData.ImageData chunk;
        /// <summary>
        /// Width and height as scaled by LoadImage or ParseRecord; dpi only changes the WMF
        /// rectangle sizes written by WriteHeader and BuildRecord and the values passed to the
        /// metafile codec.
        /// </summary>
        private int pixelWidth;
        private int pixelHeight;
        private int dpi;

        /// <summary>
        /// 用于初始化PictureConverter类的新实例。
        /// </summary>
        /// <param name="data">图像数据</param>
        /// <param name="resolution">分辨率</param>
        internal PictureConverter(byte[] data, int resolution)
        {
            // LoadImage replaces this code with the one it detects.
            formatCode = 5;
            this.LoadImage(data, resolution, resolution);
        }

        internal PictureConverter()
        {
            formatCode = 5;
            // A blank instance assumes 96 dpi, which the WMF size math treats as no scaling.
            dpi = 96;
            header = new DrawingPictureHeaders.PictureHeader();
            chunk = new DrawingPictureData.ImageData(this);
        }

        /// <summary>
        /// 获取Image图片类型
        /// </summary>		
        public ImageFormat GetImageFormat()
        {
            // With no chunk or no payload the method answers Bmp without looking at any bytes.
            if (GetChunk() != null && GetChunk().method_6() != null)
            {
                switch (GetFormatCode())
                {
                    case 0xFD:     //Gif
                        return ImageFormat.Gif;
                    case 0xFC:
                    case 0xFE:
                        return ImageFormat.Bmp;
                    case 0:
                    case 1:
                    case 0x20:
                    case 0xFF:
                        // Codes with no fixed mapping are resolved by letting GDI+ decode the
                        // payload and reading its RawFormat, which throws if the bytes are not a
                        // decodable image.
                        return GetRawFormat(GetChunk().method_6());
                    case 2:     //Emf
                        return ImageFormat.Emf;
                    case 3:      //Wmf
                        return ImageFormat.Wmf;
                    case 4:      //Pict
                        return ImageFormat.Emf;
                    case 5:      //Jpeg
                        return ImageFormat.Jpeg;
                    case 6:      //Png
                        return ImageFormat.Png;
                    case 7:      //DIB
                        return ImageFormat.Bmp;
                }
                // Any code not listed also falls back to Bmp.
                return ImageFormat.Bmp;
            }
            return ImageFormat.Bmp;
        }

        /// <summary>
        /// 内部方法，根据图像的类型创建块的特定格式
        /// </summary>
        internal byte[] BuildPayload()
        {
            // No payload gives null, as does any code not listed below.
            if (GetChunk().method_6() == null) return null;
            switch (GetFormatCode())
            {
                case 0:
                case 1:
                case 0xFF:
                case 0x20:
                    return GetChunk().method_6();
                case 0xFD:     //Gif
                    return GetChunk().method_6();
                case 0xFC:

                case 0xFE:
                    return GetChunk().method_6();
                case 2:     //Emf
                    // Metafiles go through PictureCodec.Xh7ZeEmZa with the stored size, dpi and
                    // yAiO0tg15; the first flag is true only for WMF and the second only for PICT.
                    return MetafilePacking.PictureCodec.Xh7ZeEmZa(false, false, this.GetPixelWidth(), this.GetPixelHeight(), this.GetDpi(), GetChunk().method_6(), GetChunk().yAiO0tg15);
                case 3:      //Wmf
                    return MetafilePacking.PictureCodec.Xh7ZeEmZa(true, false, this.GetPixelWidth(), this.GetPixelHeight(), this.GetDpi(), GetChunk().method_6(), GetChunk().yAiO0tg15);
                case 4:      //Pict
                    return MetafilePacking.PictureCodec.Xh7ZeEmZa(false, true, this.GetPixelWidth(), this.GetPixelHeight(), this.GetDpi(), GetChunk().method_6(), GetChunk().yAiO0tg15);
                case 5:     //Jpeg
                    return GetChunk().method_6();
                case 6:     //Png
                    return GetChunk().method_6();
                case 7:      //DIB
                    // DIB payloads get a bitmap file header added by WrapAsBitmap.
                    return WrapAsBitmap(GetChunk().method_6());
            }
            return null;
        }

        /// <summary>
        /// 内部方法，初始化位图对象。
        /// </summary>
        internal void LoadImage(byte[] data, int dpiX, int dpiY)
        {            
            // num is the length later handed to ImageData; the metafile, JPEG and PNG branches
            // replace it, while the GIF and default branches keep this input length.
            int num = data.Length;
            MemoryStream stream = new MemoryStream(data);
            // ReadHeaderInfo reads the whole stream and then seeks, to 0 or past a 22-byte prefix
            // for a WMF that passes its check, so the branches below read from that position.
            int[] numArray = ReadHeaderInfo(stream, dpiX, dpiY);

            byte num1 = (byte) numArray[0];
            int num2 = numArray[1]; //缩放宽度
            int num3 = numArray[2]; //缩放高度
            // Only codes 2 to 6 and 0xFD have their own branch; code 1, 0xFE and anything else
            // fall to the default PNG conversion.
            switch (num1)
            {                
                case 0xFD: //Gif
                    num1 = 6;
                    MemoryStream memoryStream1 = new MemoryStream();
                    Bitmap image = (Bitmap)Image.FromStream(stream);
                    // numArray[4] is 0 when the source reported 96 dpi; the image is then forced
                    // to 96 dpi and its size is recomputed below from the PNG bytes.
                    if (numArray[4] == 0) image.SetResolution(96,96);
                    image.Save(memoryStream1, ImageFormat.Png);
                    image.Dispose();
                    if (numArray[4] == 0)
                    {
                        byte[] buffer = memoryStream1.ToArray();
                        ImageSizes.ImageSize size = ImageDataHelpers.BitmapHelper.AYbF8cQNT(buffer);                        
                        // Example: a size value of 72 with dpiX 96 gives (int)(72*96/72.0+0.5) =
                        // 96.
                        num2 = (int)(size.method_0()*dpiX/72.0+0.5);
                        num3 = (int)(size.method_1()*dpiY/72.0+0.5);
                    }
                    memoryStream1.Position = 0;
                    MemoryStream stream2 = new MemoryStream();
                    // PngImageWriter gets the original GIF bytes and the output stream, writes
                    // from the converted PNG, and what lands in stream2 becomes the stored data.
                    PngExport.PngImageWriter bm2 = new PngExport.PngImageWriter(data, stream2);
                    bm2.WriteHeader(memoryStream1);
                    memoryStream1.Close();
                    data = stream2.ToArray();
                    stream2.Close();
                    break;                
                case 2:      //Emf
                case 3:      //Wmf
                case 4:      //Pict
                    // Only the bytes after the current position are kept and then packed with
                    // PictureCodec.cma; num keeps the unpacked count.
                    num = (int)(stream.Length - stream.Position);
                    data = new byte[num];
                    stream.Read(data, 0, data.Length);
                    data = MetafilePacking.PictureCodec.cma(data);
                    break;
                case 5:      //Jpeg
                case 6:      //Png
                    // JPEG and PNG bytes are stored unchanged, read from the position
                    // ReadHeaderInfo rewound to.
                    num = (int)stream.Length;
                    data = new byte[num];
                    stream.Read(data, 0, data.Length);
                    break;
                default:
                    num1 = 6; //将PICT等格式转换为PNG格式
                    MemoryStream memoryStream2 = new MemoryStream();
                    // Image.FromStream reads from wherever ReadHeaderInfo left the stream, which
                    // is position 0 after a successful read.
                    Bitmap otherImage = (Bitmap)Image.FromStream(stream);
                    if (numArray[4] == 0) otherImage.SetResolution(96,96);
                    otherImage.Save(memoryStream2, ImageFormat.Png);
                    otherImage.Dispose();
                    data = memoryStream2.ToArray();
                    if (numArray[4] == 0)
                    {
                        ImageSizes.ImageSize size = ImageDataHelpers.BitmapHelper.AYbF8cQNT(data);
                        num2 = (int)(size.method_0()*dpiX/72.0+0.5);
                        num3 = (int)(size.method_1()*dpiY/72.0+0.5);
                    }
                    memoryStream2.Close();
                    break;
            }

            // The decoded value becomes FdBVBjarm; WriteHeader and BuildRecord copy its first 16
            // bytes into each record.
            byte[] ma = Aspose.Cells.ByteTransform.Decode(data);
            header = new DrawingPictureHeaders.PictureHeader();
            header.FdBVBjarm = ma;
            // The final code (6 for any converted image) goes into formatCode and into both header
            // code bytes, which WriteHeader places at offsets 8 and 9.
            formatCode = num1;
            header.lnTZfAJch = num1;
            header.U3fuH1T01 = num1;
            chunk = new DrawingPictureData.ImageData(this, data, num);
            // dpi comes from the source header even when the size was recomputed at 96, and it is
            // 0 when reading the header failed.
            dpi = numArray[3];
            pixelHeight = num3;
            pixelWidth = num2;

            dpi = numArray[3];
        }

        /// <summary>
        /// 读取图像的格式、尺寸和分辨率信息
        /// </summary>
        internal static int[] ReadHeaderInfo(Stream stream, int dpiX, int dpiY)
        {
            // Result slots: [0] format code, [1] scaled width, [2] scaled height, [3] source dpi,
            // [4] 0 when that dpi is 96 and 1 otherwise; the code starts at 1 so a failed read
            // still sends LoadImage to the GDI+ conversion.
            int[] numArray = new int[5];
            numArray[0] = 1;
            byte[] buffer = null;
            try
            {
                // The buffer is sized to the full stream length but is filled from the current
                // position.
                buffer = new byte[(int)stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                ImageDataFormats.ImageInfo format = ImageDataHelpers.BitmapHelper.Xh7ZeEmZa(buffer);
                ImageSizes.ImageSize dimension = ImageDataHelpers.BitmapHelper.n0T8cnVeW(buffer);

                // Bmp, Icon, Tiff and any unlisted format all get code 1; Wmz gets 254 (0xFE) and
                // Gif 253 (0xFD).
                switch (format)
                {
                    case ImageDataFormats.ImageInfo.Jpeg://Jpeg
                        numArray[0] = 5;
                        break;
                    case ImageDataFormats.ImageInfo.Png://Png
                        numArray[0] = 6;
                        break;
                    case ImageDataFormats.ImageInfo.Wmf://Wmf
                        numArray[0] = 3;
                        break;
                    case ImageDataFormats.ImageInfo.Emf://Emf
                        numArray[0] = 2;
                        break;
                    case ImageDataFormats.ImageInfo.Bmp://Bmp
                        numArray[0] = 1;
                        break;
                    case ImageDataFormats.ImageInfo.Icon://Icon
                        numArray[0] = 1;
                        break;
                    case ImageDataFormats.ImageInfo.Wmz://Wmz
                        numArray[0] = 254;
                        break;
                    case ImageDataFormats.ImageInfo.Gif://Gif
                        numArray[0] = 253;
                        break;
                    case ImageDataFormats.ImageInfo.Tiff://Tiff
                        numArray[0] = 1;
                        break;
                    default:
                        numArray[0] = 1;
                        break;
                }

                // Sizes are scaled by dpi/72 and rounded, e.g. a size value of 144 at dpiX 150
                // gives 300.
                numArray[1] = (int)(dimension.method_0()*dpiX/72.0 + 0.5);
                numArray[2] = (int)(dimension.method_1()*dpiY/72.0 + 0.5);
                numArray[3] = (int)dimension.cmu();
                numArray[4] = numArray[3] == 96?0:1;
            }
            catch (Exception)
            {
                // On failure the slots not yet filled stay 0 and the stream is not repositioned.
                return numArray;
            }

            // A stream that cannot seek is left wherever the read stopped.
            if (stream.CanSeek)
            {
                if (numArray[0] == 3)//判断是否有WMF文件头
                {
                    if (buffer != null)
                    {
                        // For WMF, a first 4-byte value equal to this constant makes the stream
                        // skip 22 bytes; any other value rewinds it to 0.
                        if (BitConverter.ToInt32(buffer, 0) == -1698247209) stream.Seek(22L, SeekOrigin.Begin);
                        else stream.Seek(0L, SeekOrigin.Begin);
                    }
                    else stream.Seek(22L, SeekOrigin.Begin);
                }
                else stream.Seek(0L, SeekOrigin.Begin);
            }
            return numArray;
        }

        internal static ImageFormat GetRawFormat(byte[] data)
        {
            MemoryStream ms = new MemoryStream(data);
            // GDI+ decodes the whole image only to report its RawFormat.
            Image image = Image.FromStream(ms);
            return image.RawFormat;
        }

        /// <summary>
        /// 填充bmp图片的文件头
        /// </summary>		
        internal static byte[] WrapAsBitmap(byte[] data)
        {
            // Data that already starts with 'B' 'M' is returned as it is; an array shorter than 2
            // bytes throws here, outside the try.
            if (data[0] == 0x42 && data[1] == 0x4d) return data;//判断为位图,则直接返回
            try
            {
                // The value read is unused, but reading at offset 20 throws for data under 24
                // bytes, so those inputs reach the catch and come back unchanged.
                BitConverter.ToInt32(data, 20);
                // Example: 1000 input bytes give 1054 bytes, with 'B' 'M' first, 1054 at offset 2,
                // 0x36 at offset 10, the input at offsets 14 to 1013 and zeros after it.
                byte[] vs = new byte[data.Length + 54];
                vs[0] = 0x42;
                vs[1] = 0x4d;
                Array.Copy(BitConverter.GetBytes(vs.Length), 0, vs, 2, 4);
                vs[10] = 0x36;
                Array.Copy(data, 0, vs, 14, data.Length);
                return vs;
            }
            catch
            {
                return data;
            }
        }

        /// <summary>
        /// 克隆图像
        /// </summary>		
        internal void CopyFrom(PictureConverter source)
        {
            // New PictureHeader and ImageData objects are filled from the source through fzy and
            // Tw6N0I2t9; dpi is not taken from the source.
            header = new DrawingPictureHeaders.PictureHeader();
            header.fzy(source.GetHeader());
            formatCode = source.formatCode;
            chunk = new DrawingPictureData.ImageData(this);
            chunk.Tw6N0I2t9(source.chunk);
            pixelHeight = source.pixelHeight;
            pixelWidth = source.pixelWidth;
        }

        /// <summary>
        /// 记录大小
        /// </summary>
        internal uint GetRecordSize()
        {
            // 36 is the fixed first part; a nonzero chunk size adds itself plus 8, so 1000 gives
            // 1044, while 0 gives just 36.
            uint num = chunk.PCYZn4Wtw();
            if (num != 0)
            {
                return (num + 8 + 36);
            }
            return 36;
        }

        internal int GetSize()
        {
            // Same sum as GetRecordSize, but based on method_8 and on whether a payload exists.
            if (GetChunk().method_6() == null) return 36;
            return (chunk.method_8() + 8 + 36);
        }

        internal void WriteHeader(byte[] buffer)
        {
            //第一步，描述该数据块的cbHdr
            ushort num1 = 2;
            // The low 4 bits hold 2 and the format code sits above them, e.g. code 6 gives 0x62.
            num1 = (ushort) (2 | (ushort) (formatCode*0x10));
            Array.Copy(BitConverter.GetBytes(num1), 0, buffer, 0, 2);
            // Bytes 2 and 3 hold a fixed record type, low byte first.
            buffer[2] = 7;
            buffer[3] = 0xf0;
            uint num2 = GetChunk().PCYZn4Wtw();
            // The length at offset 4 is 36 alone with no chunk, otherwise chunk size plus 8 plus
            // 36, the same as GetRecordSize.
            if (num2 == 0)
            {
                Array.Copy(BitConverter.GetBytes(num2 + 36), 0, buffer, 4, 4);
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(num2 + 8 + 36), 0, buffer, 4, 4);
            }
            int index = 8;

            //第二步.写入图片头数据
            buffer[8] = header.lnTZfAJch;
            buffer[8 + 1] = header.U3fuH1T01;
            index = 8 + 2;
            // Offsets 10 to 25 take 16 bytes of FdBVBjarm, so it must hold at least 16 bytes.
            Array.Copy(header.FdBVBjarm, 0, buffer, 10, 16);
            index = 10 + 16;
            Array.Copy(BitConverter.GetBytes((ushort)header.oVW9MX8JV), 0, buffer, 26, 2);
            // Offset 28 holds the chunk size plus 8, and offset 32 holds ZkDqKkGUO, the counter
            // that AddReference raises.
            Array.Copy(BitConverter.GetBytes((uint)(num2 + 8)), 0, buffer, 26 + 2, 4);
            Array.Copy(BitConverter.GetBytes(header.ZkDqKkGUO), 0, buffer, 26 + 6, 4);
            buffer[26 + 14] = header.Y3RK5hQvK;
            buffer[26 + 15] = 0x00;
            // Bytes 36 to 39, 42 and 43 are never written and keep whatever the caller's buffer
            // held; the second part starts at offset 44.
            index = 26 + 18;

            //第三步.构造Blip数据
            if (GetChunk().method_6() == null) return;
            // The second part opens with its own 8-byte header: method_4 shifted up 4 bits, then
            // method_2, then the chunk size.
            num1 = (ushort) (GetChunk().method_4()*0x10);
            Array.Copy(BitConverter.GetBytes(num1), 0, buffer, index, 2);
            num1 = GetChunk().method_2();
            Array.Copy(BitConverter.GetBytes(num1), 0, buffer, index + 2, 2);
            Array.Copy(BitConverter.GetBytes(num2), 0, buffer, index + 4, 4);
            index = index + 8;
            // Optional method_0 bytes come before a second copy of FdBVBjarm.
            if (chunk.method_0() != null)
            {
                Array.Copy(chunk.method_0(), 0, buffer, index, chunk.method_0().Length);
                index = index + chunk.method_0().Length;
            }
            Array.Copy(header.FdBVBjarm, 0, buffer, index, 16);
            index = index + 16;

            //WMF/EMF数据块，第四部分
            if (GetChunk().method_9())
            {
                // For metafiles (method_9 true) a 34-byte block follows: yAiO0tg15, a rectangle 0,
                // 0, width, height, two sizes in 914400 units, the payload length and two trailing
                // bytes.
                Array.Copy(BitConverter.GetBytes(GetChunk().yAiO0tg15), 0, buffer, index, 4);
                index = index + 4;
                Array.Copy(BitConverter.GetBytes(0), 0, buffer, index, 4);
                Array.Copy(BitConverter.GetBytes(0), 0, buffer, index + 4, 4);
                int ms = this.GetPixelWidth();
                // WMF rectangle sizes are scaled by dpi/96, so width 100 at dpi 144 gives 150;
                // other formats write the pixel size directly.
                if (GetFormatCode() == 0x03 && dpi != 96) ms = (int) (ms*dpi/96.0f + 0.5);
                Array.Copy(BitConverter.GetBytes(ms), 0, buffer, index + 8, 4);
                ms = this.GetPixelHeight();
                if (GetFormatCode() == 0x03 && dpi != 96) ms = (int) (ms*dpi/96.0f + 0.5);
                Array.Copy(BitConverter.GetBytes(ms), 0, buffer, index + 12, 4);
                index = index + 16;
                // Pixels count at 96 per inch against 914400 units per inch, so 96 pixels give
                // 914400 and 100 give 952500.
                ms = (int) (this.GetPixelWidth()/96.0f*914400.0f + 0.5);
                Array.Copy(BitConverter.GetBytes(ms), 0, buffer, index, 4);
                ms = (int) (this.GetPixelHeight()/96.0f*914400.0f + 0.5);
                Array.Copy(BitConverter.GetBytes(ms), 0, buffer, index + 4, 4);
                index = index + 8;
                ms = GetChunk().method_6().Length;
                Array.Copy(BitConverter.GetBytes(ms), 0, buffer, index, 4);
                index = index + 4;
                buffer[index] = GetChunk().xotK4omxE;
                buffer[index + 1] = GetChunk().chr;
                index = index + 2;
                // WriteHeader never copies the payload bytes themselves.
                return;
            }
            // Non-metafile blips end with the single NygHImlRD byte.
            buffer[index] = GetChunk().NygHImlRD;
            index++;
        }

        internal byte[] BuildRecord()
        {
            byte[] buffer;
            int num;
            uint num1 = GetChunk().PCYZn4Wtw();
            // The buffer is chunk size plus 8 and must fit every field below plus the payload, or
            // an Array.Copy throws.
            buffer = new byte[(int) num1 + 8];
            num = 0;
            ushort num2 = (ushort) (GetChunk().method_4() << 4);
            Array.Copy(BitConverter.GetBytes(num2), 0, buffer, 0, 2);
            num2 = GetChunk().method_2();
            Array.Copy(BitConverter.GetBytes(num2), 0, buffer, 0 + 2, 2);
            Array.Copy(BitConverter.GetBytes(num1), 0, buffer, 0 + 4, 4);
            num = 0 + 8;
            if (chunk.method_0() != null)
            {
                Array.Copy(chunk.method_0(), 0, buffer, num, chunk.method_0().Length);
                num = num + chunk.method_0().Length;
            }
            Array.Copy(header.FdBVBjarm, 0, buffer, num, 16);
            num = num + 16;
            if (!GetChunk().method_9())
            {
                buffer[num] = this.GetChunk().NygHImlRD;
                num = num + 1;
            }
            else
            {
                Array.Copy(BitConverter.GetBytes(this.GetChunk().yAiO0tg15), 0, buffer, num, 4);
                num = num + 4;
                Array.Copy(BitConverter.GetBytes(0), 0, buffer, num, 4);
                Array.Copy(BitConverter.GetBytes(0), 0, buffer, num + 4, 4);
                int num3 = this.GetPixelWidth();
                if (GetFormatCode() == 0x03 && dpi != 96) num3 = (int) (num3*dpi/96.0f + 0.5);
                Array.Copy(BitConverter.GetBytes(num3), 0, buffer, num + 8, 4);
                num3 = this.GetPixelHeight();
                if (GetFormatCode() == 0x03 && dpi != 96) num3 = (int) (num3*dpi/96.0f + 0.5);
                Array.Copy(BitConverter.GetBytes(num3), 0, buffer, num + 12, 4);
                num = num + 16;
                num3 = (int) (this.GetPixelWidth()/96.0f*914400.0f + 0.5);
                Array.Copy(BitConverter.GetBytes(num3), 0, buffer, num, 4);
                num3 = (int) (this.GetPixelHeight()/96.0f*914400.0f + 0.5);
                Array.Copy(BitConverter.GetBytes(num3), 0, buffer, num + 4, 4);
                num = num + 8;
                num3 = GetChunk().method_6().Length;
                Array.Copy(BitConverter.GetBytes(num3), 0, buffer, num, 4);
                num = num + 4;
                buffer[num] = GetChunk().xotK4omxE;
                buffer[num + 1] = GetChunk().chr;
                num = num + 2;
            }
            // The payload goes last, after either the metafile block or the single NygHImlRD byte.
            if (GetChunk().method_6() != null)
                Array.Copy(GetChunk().method_6(), 0, buffer, num, GetChunk().method_6().Length);
            return buffer;
        }

        internal void ParseRecord(byte[] record, int resolution)
        {
            this.dpi = resolution; //设置图片缩放倍数
            //第一步.读取blip头
            header = new DrawingPictureHeaders.PictureHeader();
            
            chunk = new DrawingPictureData.ImageData(this);
            int index = 0;
            DrawingPictureData.ImageData blipdata = chunk;

            // method_5 receives the first ushort shifted down 4 bits and method_3 the second
            // ushort; the switch then tests method_4.
            blipdata.method_5((short) (BitConverter.ToUInt16(record, 0) >> 4));
            blipdata.method_3(BitConverter.ToUInt16(record, 0 + 2));
            //读取图片类型	          
            switch (blipdata.method_4())
            {
                // Each format accepts two values that differ in the lowest bit; unlisted values
                // leave formatCode as it was, which is 5 after the parameterless constructor.
                case 0x046a://Jpeg = 1130,
                    SetFormatCode(5);
                    break;
                case 0x046b:
                    SetFormatCode(5);
                    break;
                case 0x03d4://Emf = 980,
                    SetFormatCode(2);
                    break;
                case 0x03d5:
                    SetFormatCode(2);
                    break;
                case 0x0216://WMF =534,
                    SetFormatCode(3);
                    break;
                case 0x0217:
                    SetFormatCode(3);
                    break;
                //Others
                case 0x07a8:
                    SetFormatCode(7);
                    break;
                case 0x07a9:
                    SetFormatCode(7);
                    break;
                case 0x06e0:
                    SetFormatCode(6);
                    break;
                case 0x06e1:
                    SetFormatCode(6);
                    break;
                case 0x0542:
                    SetFormatCode(4);
                    break;
                case 0x0543:
                    SetFormatCode(4);
                    break;
            }

            // The value at offset 4 is not used; parsing moves past the 8-byte header.
            BitConverter.ToInt32(record, index + 4);
            index = index + 8;
            //读取图片类型			
            bool flag = false;
            // flag is set only for codes 4, 6 and 7 when the value is the second of its pair (XOR
            // with the first gives 1), and it means 16 extra bytes for method_0 follow; JPEG, EMF
            // and WMF never set it.
            switch (GetFormatCode())
            {
                case 4: //Pict
                    if ((blipdata.method_4() ^ 0x0542) == 1) flag = true;
                    break;
                case 6: //Png
                    if ((blipdata.method_4() ^ 0x06e0) == 1) flag = true;
                    break;
                case 7: //DIB
                    if ((blipdata.method_4() ^ 0x07a8) == 1) flag = true;
                    break;
            }

            //读取图片信息
            if (blipdata.method_9())
            {
                // 16 bytes are skipped first, and any flagged 16 bytes are then read into
                // method_0.
                index = index + 16;
                if (flag)
                {
                    blipdata.method_1(new byte[16]);
                    Array.Copy(record, index, blipdata.method_0(), 0, 16);
                    index = index + 16;
                }                
                blipdata.yAiO0tg15 = BitConverter.ToInt32(record, index);
                index = index + 4;
                // ms is the rectangle's third int minus its first, which is the width value the
                // writers store there.
                int ms = BitConverter.ToInt32(record, index + 8) - BitConverter.ToInt32(record, index);
                index = index + 16;
                // The multiplication and division are integer operations, e.g. 952500 at
                // resolution 96 gives 100.
                SetPixelWidth((int) (BitConverter.ToInt32(record, index)*resolution/914400 + 0.5));
                SetPixelHeight((int) (BitConverter.ToInt32(record, index + 4)*resolution/914400 + 0.5));
                if (GetFormatCode() == 0x03 && GetPixelWidth() != 0)
                {
                    // WMF dpi is recovered from the scaled rectangle width: 150*96/100 = 144,
                    // reversing the writers' scaling.
                    SetDpi(ms*96/GetPixelWidth());
                }
                // Skips the two 914400-unit sizes and the payload length before reading the two
                // trailing bytes.
                index = index + 8;
                index = index + 4;
                blipdata.xotK4omxE = record[index];
                blipdata.chr = record[index + 1];
                index = index + 2;
            }
            else
            {
                if (flag)
                {
                    blipdata.method_1(new byte[16]);
                    Array.Copy(record, index, chunk.method_0(), 0, 16);
                    index = index + 16;
                }
                // NygHImlRD sits after 16 skipped bytes, so this block takes 17 bytes in all.
                blipdata.NygHImlRD = record[index + 16];
                index = index + 17;
            }


            //第四步.读取图片数据
            int ts = record.Length - index;
            // Everything left in the record becomes the payload.
            blipdata.method_7(new byte[ts]);
            Array.Copy(record, index, blipdata.method_6(), 0, ts);

            // FdBVBjarm is recomputed from the payload rather than read from the record.
            byte[] ma = Aspose.Cells.ByteTransform.Decode(chunk.method_6());
            GetHeader().FdBVBjarm = ma;
            if (!GetChunk().method_9())
            {
                byte i = GetFormatCode();
                if (i == 7)
                {
                    // DIB width and height are read as the ints at payload offsets 4 and 8.
                    SetPixelWidth(BitConverter.ToInt32(GetChunk().method_6(), 4));
                    SetPixelHeight(BitConverter.ToInt32(GetChunk().method_6(), 8));
                    return;
                }
                try
                {
                    // Other non-metafile payloads get their size from PathBounds.arr, with its
                    // flag true only for code 0xFE; any exception leaves the previous width and
                    // height in place.
                    int[] arr = PathBoundsHelpers.PathBounds.arr(GetFormatCode() == 0xFE, chunk.method_6(), resolution);
                    SetPixelWidth(arr[0]);
                    SetPixelHeight(arr[1]);
                }
                catch
                {
                }
            }
        }

        internal DrawingPictureData.ImageData GetChunk()
        {
            return chunk;
        }

        internal DrawingPictureHeaders.PictureHeader GetHeader()
        {
            return header;
        }

        internal byte[] GetData()
        {
            // Returns the header's FdBVBjarm bytes, not the image payload.
            return header.FdBVBjarm;
        }

        internal void BumpHeaderCount()
        {
            // Raises ZkDqKkGUO, which WriteHeader stores at offset 32.
            GetHeader().ZkDqKkGUO++;
        }

        internal void AdvanceHeaderCount()
        {
            // Makes the same increment as BumpHeaderCount.
            GetHeader().ZkDqKkGUO++;
        }

        /// <summary>
        /// One more picture uses the stored image.
        /// </summary>
        internal void AddReference()
        {
            // Each call adds one to ZkDqKkGUO through BumpHeaderCount.
            BumpHeaderCount();
        }

        internal int GetPixelWidth()
        {
            return pixelWidth;
        }

        internal void SetPixelWidth(int value)
        {
            pixelWidth = value;
        }

        internal int GetPixelHeight()
        {
            return pixelHeight;
        }

        internal void SetPixelHeight(int value)
        {
            pixelHeight = value;
        }

        internal int GetDpi()
        {
            return dpi;
        }

        internal void SetDpi(int value)
        {
            // Changing dpi after loading changes the WMF rectangle sizes in later records and the
            // dpi given to the metafile codec.
            dpi = value;
        }

        internal byte GetFormatCode()
        {
            return formatCode;
        }

        internal void SetFormatCode(byte value)
        {
            formatCode = value;
        }
    }

} //命名空间
