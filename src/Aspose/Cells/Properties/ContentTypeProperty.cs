using System.Collections;

namespace Aspose.Cells.Properties
{
	/// <summary>
	/// Represents one custom ContentType document property.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ContentTypeProperty  
	{
		internal ContentTypePropertyCollection OwnerCollection;
		internal string NameKey;
		internal int Position;
		internal string Label;
		internal ArrayList Children;
		internal string Category;
		private string propertyName;
		private object propertyValue;

		/// <summary>
		/// Creates a new instance of the <b>ContentTypeProperty</b> class.
		/// </summary>
		/// <param name="ownerCollection">
		/// The host ContentTypePropertyCollection that contains this document property.
		/// </param>
		internal  ContentTypeProperty(ContentTypePropertyCollection ownerCollection)  
		{  
			// Starts outside any collection position; -1 is the same "not found" value that
			// IndexInCollection returns.
			this.Position = -1;  
			this.OwnerCollection = ownerCollection;  
			this.Children = new ArrayList();
			// The key is only matched by string equality in IndexInCollection, so two properties
			// sharing this default key resolve to the same index until NameKey is reassigned.
			this.NameKey = Resources2.FeatureFlags.GetString(32102);  
		}  

		/// <summary>
		/// Gets the index of this property's key in the owning collection's items, or -1 if it is not there.
		/// </summary>
		internal int IndexInCollection()
		{
			ArrayList items = this.OwnerCollection.PropertyItems;
			for (int i = 0; i < items.Count; i++)
			{
				// Compares by key, not by Name, so renaming a property never changes its index
				// here.
				if (this.NameKey == (string)items[i])
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Get the Name of the specified document property.
		/// </summary>
		public string Name
		{  
			get  
			{  
				return this.propertyName;  
			}  
			set  
			{  
				this.propertyName = value;  
			}  
		}  

		/// <summary>
		/// Gets/Sets the value of the specified custom document property.
		/// </summary>
		public string Value 
		{  
			get  
			{
				// A value that was never set, or set to null, reads back as an empty string rather
				// than null.
				return this.propertyValue != null ? this.propertyValue.ToString() : "";
			}  
			set  
			{  
				this.propertyValue = value;  
			}  
		}  
	}
}
