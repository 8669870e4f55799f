using System.Drawing;

namespace ColorShading
{
	// Helper struct for making colors brighter or darker.
	internal struct ColorShader
	{
		/// <summary>
		/// This is the shade fraction for Dark and Light. LargeShadeFactor, 0.5, is the one for
		/// Darker and Lighter.
		/// </summary>
		public static readonly float SmallShadeFactor = 0.3f; // Default percentage for brushing/lighting.
		public static readonly float LargeShadeFactor = 0.5f;

		// Method gets a brighter or darker color from a specified color.
		public static Color Shade(Color a, float b)
		{
			// Initialize
			float c, e, g;

			// A negative b scales each channel toward 0, and a positive b moves it toward 255. For
			// example, R = 100 with b = -0.3 gives 70, and with b = 0.3 gives 146.
			if(b == 0) return a;
			
			c = a.R;
			e = a.G;
			g = a.B;
		
			if(b<0)
			{
				// Find brightness
				b = (1 + b);

				// Red
				c *= b;                  

				// Green
				e *= b;

				// Blue
				g *= b;
			}
			else
			{
				// Red
				c = c + (255 - c) * b;

				// Green
				e = e + (255 - e) * b;

				// Blue
				g = g + (255 - g) * b;
			}

			// Alpha is kept. Values of b outside -1..1 can push channels out of 0..255, and
			// FromArgb throws in that case.
			return Color.FromArgb(a.A, (int)c, (int)e, (int)g);
		}//end method
	}//end struct
}//end namespace
