/*
 * Declares a callback that supplies a bitmap of a requested width and height.
 */
using System.Drawing;

namespace Obvivia.Interfaces.Imaging
{
	public delegate Bitmap BitmapCreateRequestHandler(int Width, int Height);
}
