/*
 * Builds a resource from a DataReader by reading a width then a height, each as an unsigned 32-bit
 * value, and storing them with a ResourceHandle.
 */
using System.Windows.Forms; 
using Sprites;

namespace Resources

{
    internal class DataSegment : ResourceBase
    {

        #region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		internal DataSegment(DataReader reader, ResourceHandle handle)
		{
			Runtime3.Bootstrap.Initialize();

            this.width = reader.ReadUInt32();
            this.height = reader.ReadUInt32();
            this.handle = handle;

		}

        #endregion


        #region Others Method
        internal override void Apply(Sprites.SpriteInfo[] sprites)
        {
            
        }
        #endregion
        #region Data members

        /// <summary>
        /// Held as long so any unsigned 32-bit value fits without going negative.
        /// </summary>
        long width, height;
        ResourceHandle handle;

        #endregion

    }
}
