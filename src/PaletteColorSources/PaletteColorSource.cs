/*
 * Maps a palette color index from 1 to 56 onto the palette, offset by 7.
 */
using System.Drawing;

using ColorSources;
using Palette;

namespace PaletteColorSources {
  internal class PaletteColorSource: IColorSource {
    private ColorPalette palette;
    internal PaletteColorSource(ColorPalette language) {
      Runtime3.Bootstrap.Initialize();
      palette = language;
    }

    public Color GetColor(int xlColorIndex) {
      // Index 1 reads palette entry 8 and index 56 reads entry 63; any other index gives
      // Color.Empty.
      if (xlColorIndex > 0 && xlColorIndex < 57)
        return palette.GetColor(xlColorIndex + 7);
      return Color.Empty;
    }
  }
}
