/*
 * Fits a space's tiles to a control's client area. The constructor sizes the grid from the control
 * and sets a top-left origin so the given unit sits mid-view. DrawSprite then uses that origin to
 * turn unit positions into pixels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CSnipes
{
    /// <summary>
    /// The tiles of the space that a control shows, centred on a unit.
    /// </summary>
    public class Viewport
    {
        private const int nTileSize = 24;

        private Graphics objGraphics;
        private Space objSpace;
        private int nColumns;
        private int nRows;
        private int nOriginX;
        private int nOriginY;

        public Viewport(Control Target, Graphics Surface, Space World, int CenterX, int CenterY)
        {
            objGraphics = Surface;
            objSpace = World;
            // Rounds up so a partly visible tile still counts: a client width of 100 gives (100 +
            // 23) / 24 = 5 columns.
            nColumns = (Target.ClientSize.Width + nTileSize - 1) / nTileSize;
            nRows = (Target.ClientSize.Height + nTileSize - 1) / nTileSize;
            // Steps back half the grid from the centre unit, so with 5 columns the origin is 2
            // tiles to its left.
            nOriginX = World.MoveX(CenterX, -nColumns / 2);
            nOriginY = World.MoveY(CenterY, -nRows / 2);
        }

        public int Columns
        {
            get
            {
                return nColumns;
            }
        }

        public int Rows
        {
            get
            {
                return nRows;
            }
        }

        public int OriginX
        {
            get
            {
                return nOriginX;
            }
        }

        public int OriginY
        {
            get
            {
                return nOriginY;
            }
        }

        /// <summary>
        /// Draws the image with its top left on the unit's tile, wherever the
        /// wrapped space shows that unit.
        /// </summary>
        public void DrawSprite(int MapX, int MapY, Image Sprite)
        {
            // Starts one space width before the unit's offset from the origin and steps by that
            // width, so every repeat of the unit up to the right edge is tried.
            for (int col = objSpace.MoveX(MapX, -nOriginX) - objSpace.Width; col < nColumns; col += objSpace.Width)
            {
                for (int row = objSpace.MoveY(MapY, -nOriginY) - objSpace.Height; row < nRows; row += objSpace.Height)
                {
                    int x = col * nTileSize;
                    int y = row * nTileSize;

                    // Skips copies lying wholly left of or above the surface.
                    if (x + Sprite.Width > 0 && y + Sprite.Height > 0)
                        objGraphics.DrawImage(Sprite, x, y, Sprite.Width, Sprite.Height);
                }
            }
        }
    }
}
