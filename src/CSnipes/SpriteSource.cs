/*
 * Serves the game's sprite images from hidden picture boxes loaded by the designer, through static
 * accessors that all read one lazily created shared instance. Animated sprites take a frame
 * counter and reduce it with a remainder to pick a picture. Explosions pick one of eight pictures
 * by a random value. The snipe picture is cut once into a 3 by 3 grid of tiles, and the direction
 * accessor picks a tile from the signs of a direction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace CSnipes
{
    public partial class SpriteSource : Component
    {
        // Singleton:
        private static SpriteSource singleton = null;
        /// <summary>
        /// Creates the shared instance on first use. Every static accessor reads pictures from this
        /// instance, not from instances made by calling the public constructors.
        /// </summary>
        private static SpriteSource Current
        {
            get
            {
                if (singleton == null)
                {
                    singleton = new SpriteSource();
                }
                return singleton;
            }
        }
        
        public SpriteSource()
        {
            InitializeComponent();
        }

        public SpriteSource(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// A negative Index gives a negative remainder in C#, so it reaches the default case and
        /// returns the first bullet frame. For example, -1 % 4 is -1.
        /// </summary>
        public static Image Bullet(int Index)
        {
            switch (Index % 4)
            {
                case 0:
                    return Current.picBullet1.Image;
                case 1:
                    return Current.picBullet2.Image;
                case 2:
                    return Current.picBullet3.Image;
                case 3:
                    return Current.picBullet4.Image;
                default:
                    return Current.picBullet1.Image;
            }
        }
        /// <summary>
        /// The six-step cycle plays the four frames forward and back. FaceNumber 0 to 5 gives
        /// frames 1, 2, 3, 4, 3, 2, so FaceNumber 10 (remainder 4) returns picFace3. Negative
        /// counters fall through to the first frame.
        /// </summary>
        public static Image Face(int FaceNumber)
        {
            switch (FaceNumber % 6)
            {
                case 0:
                    return Current.picFace1.Image;
                case 1:
                    return Current.picFace2.Image;
                case 2:
                    return Current.picFace3.Image;
                case 3:
                    return Current.picFace4.Image;
                case 4:
                    return Current.picFace3.Image;
                case 5:
                    return Current.picFace2.Image;
                default:
                    return Current.picFace1.Image;
            }
        }
        /// <summary>
        /// Uses the same forward-and-back six-step cycle as Face, over the invisible face pictures.
        /// </summary>
        public static Image InvisibleFace(int FaceNumber)
        {
            switch (FaceNumber % 6)
            {
                case 0:
                    return Current.picInvisibleFace1.Image;
                case 1:
                    return Current.picInvisibleFace2.Image;
                case 2:
                    return Current.picInvisibleFace3.Image;
                case 3:
                    return Current.picInvisibleFace4.Image;
                case 4:
                    return Current.picInvisibleFace3.Image;
                case 5:
                    return Current.picInvisibleFace2.Image;
                default:
                    return Current.picInvisibleFace1.Image;
            }
        }
        /// <summary>
        /// Uses the same forward-and-back six-step cycle as Face, over the factory pictures.
        /// </summary>
        public static Image Factory(int FaceNumber)
        {
            switch (FaceNumber % 6)
            {
                case 0:
                    return Current.picFactory1.Image;
                case 1:
                    return Current.picFactory2.Image;
                case 2:
                    return Current.picFactory3.Image;
                case 3:
                    return Current.picFactory4.Image;
                case 4:
                    return Current.picFactory3.Image;
                case 5:
                    return Current.picFactory2.Image;
                default:
                    return Current.picFactory1.Image;
            }
        }

        /// <summary>
        /// Returns a randomized exploding image.
        /// </summary>
        public static Image Explode
        {
            get
            {
                // Each value from 0 to 7 selects one of the eight explosion frames. Any other
                // value falls back to the first frame.
                switch (RandomNumbers.Next(0, 8))
                {
                    case 0:
                        return Current.picExplode1.Image;
                    case 1:
                        return Current.picExplode2.Image;
                    case 2:
                        return Current.picExplode3.Image;
                    case 3:
                        return Current.picExplode4.Image;
                    case 4:
                        return Current.picExplode5.Image;
                    case 5:
                        return Current.picExplode6.Image;
                    case 6:
                        return Current.picExplode7.Image;
                    case 7:
                        return Current.picExplode8.Image;
                    default:
                        return Current.picExplode1.Image;
                }
            }
        }

        // Snipe bitmaps
        List<Bitmap> lstSnipes = null;
        /// <summary>
        /// Builds the tile list only on the first call and reuses it afterwards. Tiles are stored
        /// row by row, so a tile's index is Row * 3 + Column.
        /// </summary>
        private Bitmap GetSnipe(int Index)
        {
            // Get snipe bitmaps
            if (this.lstSnipes == null)
            {
                this.lstSnipes = new List<Bitmap>();
                int Size = 24;
                for (int Row = 0; Row < 3; Row++)
                {
                    for (int Column = 0; Column < 3; Column++)
                    {
                        // Each tile is a new 24 by 24 bitmap, so the source picture itself is
                        // never changed.
                        Bitmap NewSnipe = new Bitmap(Size, Size);
                        using (Graphics g = Graphics.FromImage(NewSnipe))
                        {
                            // Clearing to transparent keeps any part of the tile not covered by
                            // the source transparent.
                            g.Clear(Color.Transparent);

                            Rectangle dstRect = new Rectangle(0, 0, Size, Size);
                            // For index 5, Row is 1 and Column is 2, so the source rectangle is
                            // (48, 24, 24, 24).
                            Rectangle srcRect = new Rectangle(Column * Size, Row * Size, Size, Size);
                            g.DrawImage(this.picSnipe.Image, dstRect, srcRect, GraphicsUnit.Pixel);
                        }
                        this.lstSnipes.Add(NewSnipe);
                    }
                }
            }
            // The remainder wraps indexes of 9 and above, so 11 returns tile 2. Index must not be
            // negative, because a negative remainder is not a valid list index.
            return this.lstSnipes[Index % this.lstSnipes.Count];
        }

        /// <summary>
        /// Returns the center snipe image.
        /// </summary>
        public static Image CenterSnipe
        {
            get
            {
                return Current.GetSnipe(4);
            }
        }

        /// <summary>
        /// Returns a snipe direction image based on unitary directions.
        /// </summary>
        public static Image SnipeArrow(int UnitDirX, int UnitDirY)
        {
            // Only the signs of the arguments matter. The sign of X picks the column: negative is
            // 0, zero is 1, positive is 2. The sign of Y picks the row the same way. For example,
            // (5, -2) gives row 0 and column 2, which is tile 2. (0, 0) returns the same center
            // tile as CenterSnipe.
            if (UnitDirX < 0)
            {
                if (UnitDirY < 0) return Current.GetSnipe(0);
                else if (UnitDirY == 0) return Current.GetSnipe(3);
                else return Current.GetSnipe(6);
            }
            else if (UnitDirX == 0)
            {
                if (UnitDirY < 0) return Current.GetSnipe(1);
                else if (UnitDirY == 0) return Current.GetSnipe(4);
                else return Current.GetSnipe(7);
            }
            else
            {
                if (UnitDirY < 0) return Current.GetSnipe(2);
                else if (UnitDirY == 0) return Current.GetSnipe(5);
                else return Current.GetSnipe(8);
            }
        }
    }
}
