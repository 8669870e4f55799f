using System;
using System.IO;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents an embedded OLE object.
	/// </summary>
	public class OleObject : Shape
	{
		// The object's number in the file (its storage is named after it), its class id and kind.
		private int objectId;
		private Guid classId;
		private OleFileType fileType;

		// The object's data: embedded bytes, a stream that holds them, or the bytes of the package
		// part that holds it.
		private byte[] objectData;
		private MemoryStream dataStream;
		private byte[] packageData;
		private bool isPackage;
		private bool hasStorage;

		// A linked object: where its source is, and the external link and name it goes through.
		private bool isLink;
		private string sourcePath;
		private string linkFormula;
		private int linkIndex = -1;
		private bool autoUpdate;

		private string progId;
		private bool displayAsIcon;
		private bool isAutoSize;
		private byte[] imageData;
		private byte pictureOptions;
		private int packageShapeId;
		private string packagePartId;

		internal OleObject(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.OleObject, shapes)
		{
		}

		internal int GetObjectId()
		{
			return objectId;
		}

		internal void method_98(int value)
		{
			objectId = value;
		}

		internal Guid method_99()
		{
			return classId;
		}

		internal void SetClassId(Guid value)
		{
			classId = value;
		}

		/// <summary>
		/// The class id that documents of the given kind are stored under.
		/// </summary>
		internal static Guid aRHKwoGEL(OleFileType type)
		{
			return NumericTextParsing.NumericText.f60nenXeL(type);
		}

		public OleFileType FileType
		{
			get { return fileType; }
			set { fileType = value; }
		}

		internal void SetFileType(OleFileType value)
		{
			fileType = value;
		}

		public byte[] ObjectData
		{
			get
			{
				if (objectData == null && dataStream != null)
				{
					return dataStream.ToArray();
				}
				return objectData;
			}
			set
			{
				objectData = value;
				dataStream = null;
			}
		}

		/// <summary>
		/// Whether the object keeps its data in a stream rather than in a byte array.
		/// </summary>
		internal bool UsesStream()
		{
			return dataStream != null || objectData == null;
		}

		internal void SetDataStream(MemoryStream stream)
		{
			dataStream = stream;
			objectData = null;
		}

		/// <summary>
		/// Whether the object's data is a package (an embedded file of its own) rather than an OLE
		/// storage.
		/// </summary>
		internal void SetPackage(bool value)
		{
			isPackage = value;
		}

		internal bool method_85()
		{
			return isPackage;
		}

		internal void method_81(byte[] data)
		{
			packageData = data;
			isPackage = true;
		}

		internal byte[] BnoZQKGn4()
		{
			return packageData != null ? packageData : ObjectData;
		}

		/// <summary>
		/// The content of the object's embedded part: its package, or its OLE data.
		/// </summary>
		internal byte[] method_80()
		{
			return BnoZQKGn4();
		}

		/// <summary>
		/// Whether the object's data is the raw native data of an OLE 1 object, stored in a storage
		/// of its own when saved.
		/// </summary>
		internal bool method_79()
		{
			return !isPackage && packageData == null && fileType == OleFileType.Unknown && objectData != null && progId != null && progId.StartsWith("Package", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Whether the object's data is read from a storage of the workbook's compound file.
		/// </summary>
		internal bool HasStorage()
		{
			return hasStorage;
		}

		internal void method_70(bool value)
		{
			hasStorage = value;
		}

		public bool IsLink => isLink;

		internal void SetLinked(bool value)
		{
			isLink = value;
		}

		/// <summary>
		/// True for a linked object: it has no data of its own to store.
		/// </summary>
		internal bool method_69()
		{
			return isLink;
		}

		/// <summary>
		/// True when the object is written with its own object record (an embedded or linked OLE
		/// object) rather than as a picture.
		/// </summary>
		internal bool method_82()
		{
			return isLink || objectData != null || dataStream != null || packageData != null;
		}

		/// <summary>
		/// Sets the path of the object's source; with the second argument the object is linked to
		/// it, and with the third the path is also the part that holds its data.
		/// </summary>
		internal void SetSourcePath(string path, bool linked, bool isPart)
		{
			sourcePath = path;
			isLink = linked;
			if (isPart)
			{
				packagePartId = path;
			}
		}

		public string SourceFullName => sourcePath;

		/// <summary>
		/// The formula of the external link that a linked object goes through.
		/// </summary>
		internal void method_92(string formula)
		{
			linkFormula = formula;
			isLink = true;
		}

		internal int method_89()
		{
			return linkIndex;
		}

		internal void method_90(int index)
		{
			linkIndex = index;
			isLink = true;
		}

		internal void method_96(bool value)
		{
			autoUpdate = value;
		}

		internal void O2WNIQFKr(int shapeId)
		{
			packageShapeId = shapeId;
		}

		internal void method_94(string partId)
		{
			packagePartId = partId;
		}

		public string ProgID
		{
			get { return progId; }
			set { progId = value; }
		}

		public bool DisplayAsIcon
		{
			get { return displayAsIcon; }
			set { displayAsIcon = value; }
		}

		public bool IsAutoSize
		{
			get { return isAutoSize; }
			set { isAutoSize = value; }
		}

		/// <summary>
		/// The picture that stands for the object.
		/// </summary>
		public byte[] ImageData
		{
			get { return imageData; }
			set { imageData = value; }
		}

		/// <summary>
		/// The name of the object's picture part: the object's number and the picture's kind.
		/// </summary>
		internal string method_75()
		{
			return "oleObject" + objectId + "." + ImageExtension(imageData);
		}

		internal static string ImageExtension(byte[] data)
		{
			if (data != null && data.Length > 4)
			{
				if (data[0] == 0x89 && data[1] == 0x50)
				{
					return "png";
				}
				if (data[0] == 0xFF && data[1] == 0xD8)
				{
					return "jpeg";
				}
				if (data[0] == 0x47 && data[1] == 0x49)
				{
					return "gif";
				}
				if (data[0] == 0x42 && data[1] == 0x4D)
				{
					return "bmp";
				}
				if (data[0] == 0x01 && data[1] == 0x00 && data[2] == 0x00 && data[3] == 0x00)
				{
					return "emf";
				}
			}
			return "wmf";
		}

		// The options of the object's picture in its record (link, icon, DDE and the like).
		internal byte method_71()
		{
			return pictureOptions;
		}

		internal void method_72(byte value)
		{
			pictureOptions = value;
		}
	}
}
