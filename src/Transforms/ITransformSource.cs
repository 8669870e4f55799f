/*
 * Declares SpecialName getters for a transform matrix, a clip path and a visibility flag.
 */
using System.Drawing.Drawing2D;
using PagePaths;

namespace Transforms
{
    internal interface ITransformSource
    {
        [System.Runtime.CompilerServices.SpecialName]
        Matrix GetTransform();

        [System.Runtime.CompilerServices.SpecialName]
        PagePath GetClip();

        [System.Runtime.CompilerServices.SpecialName]
        bool GetVisible();
    }
}
