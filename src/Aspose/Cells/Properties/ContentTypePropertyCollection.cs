using System.Collections;

namespace Aspose.Cells.Properties
{
	/// <summary>
	/// Represents all ContentType document properties in a worksheet, workbook, or document. Each object defined by the
	/// Microsoft Office Excel 2007 object model has a DocumentProperties collection.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ContentTypePropertyCollection:System.Collections.CollectionBase  
	{
		/// <summary>
		/// Creates a new instance of the <c>ContentTypePropertyCollection</c> class.
		/// </summary>
		internal ContentTypePropertyCollection()
		{
			this.PropertyItems = new ArrayList();
		}

		/// <summary>
		/// Adds a new document property to the collection, or updates the value of the property with the same name.
		/// </summary>
		/// <param name="name">
		/// The name of the document property.
		/// </param>
		/// <param name="value">
		/// The initial value of the document property.
		/// </param>
		/// <returns>
		/// Returns the index of the added or updated document property.
		/// </returns>
		public int Add(string name, string value)
		{
			int i;
			// Name lookup is a linear scan using ordinal, case-sensitive string equality; for a
			// name that is not present, i ends equal to Count.
			for (i=0;i<Count;i++ ) 
			{
				if (((ContentTypeProperty)this[i]).Name==name)
				{
					break;
				}
			}
			// Only a name not already present adds an entry, so names stay unique when properties
			// are added through this method.
			if (i==Count)
			{
				ContentTypeProperty contentTypeProperty=new ContentTypeProperty(this);
				contentTypeProperty.Name          = name ;
				contentTypeProperty.Value         = value ;
				InnerList.Add (contentTypeProperty);
				return InnerList.Count-1;
			}
			else
			{
				// An existing property keeps its position and only its value changes, so the
				// returned index matches the earlier add.
				this[i].Value=value;
				return i;
			}
			
		}

		/// <summary>
		/// Appends with no check for an existing name, so duplicates added here make the string
		/// indexer return only the first match.
		/// </summary>
		internal int AppendProperty(ContentTypeProperty property)
		{
			InnerList.Add(property);
			return InnerList.Count - 1;
		}

		/// <summary>
		/// Gets an individual custom ContentType property by its zero-based index in the collection.
		/// </summary>
		public ContentTypeProperty this[int index] 
		{
			get 
			{
				return (ContentTypeProperty)this.InnerList[index];
			}
		}


		/// <summary>
		/// Returns the custom ContentType property with the given name, or null if there is none.
		/// </summary>
		public ContentTypeProperty this[string name] 
		{
			get 
			{
				int i;
				for (i=0;i<Count;i++ ) 
				{
					if (this[i].Name==name)
					{
						break;
					}
				}
				// A null name matches only a property whose Name is also null.
				if (i==Count)
				{
					return null;
				}
				return this[i];
			}
		}


		/// <summary>
		/// Holds the keys searched by ContentTypeProperty.IndexInCollection; it is separate from
		/// InnerList, so the two lists are not kept in step by anything shown here.
		/// </summary>
		internal ArrayList PropertyItems;
		
	}
}
