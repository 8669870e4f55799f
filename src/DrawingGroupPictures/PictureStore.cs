using System.Collections;
using System.IO;
using ImageConversion;

namespace DrawingGroupPictures
{
	/// <summary>
	/// The pictures of a workbook's drawing group (its picture store); shapes point at them by
	/// their one-based place, and each picture counts the shapes that use it.
	/// </summary>
	internal class PictureStore : CollectionBase
	{
		private int resolution;

		internal PictureStore(int resolution)
		{
			this.resolution = resolution;
		}

		internal void AddPicture(PictureConverter picture)
		{
			InnerList.Add(picture);
		}

		/// <summary>
		/// Adds a picture read from the stream and gives its one-based place.
		/// </summary>
		internal int AddImage(Stream stream)
		{
			byte[] data = new byte[stream.Length - stream.Position];
			int read = 0;
			while (read < data.Length)
			{
				int n = stream.Read(data, read, data.Length - read);
				if (n <= 0)
				{
					break;
				}
				read += n;
			}
			PictureConverter picture = new PictureConverter(data, this.resolution);
			picture.BumpHeaderCount();
			InnerList.Add(picture);
			return Count;
		}

		internal PictureStore GetEntries()
		{
			return this;
		}

		internal PictureConverter GetAt(int index)
		{
			return (PictureConverter)InnerList[index];
		}

		/// <summary>
		/// The length of the store's records: each picture's entry with its 8-byte header.
		/// </summary>
		internal int GetRecordsLength()
		{
			int size = 0;
			foreach (PictureConverter picture in InnerList)
			{
				size += picture.GetSize() + 8;
				if (picture.GetChunk().GetData() != null)
				{
					size += picture.GetChunk().GetData().Length;
				}
			}
			return size;
		}
	}
}
