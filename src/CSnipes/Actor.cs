using System;
using System.Drawing;

namespace CSnipes
{
    /// <summary>
    /// What the face, the factories and the snipes share: the square of units
    /// that each takes in the space while alive, the test for a bullet on those
    /// units, and the explosion that follows a hit.
    /// </summary>
    public abstract class Actor
    {
        private const int nExplodeTicks = 8;

        /// <summary>
        /// The eight unit directions, round the compass.
        /// </summary>
        protected static readonly int[] DirectionsX = { -1, 0, 1, 1, 1, 0, -1, -1 };
        protected static readonly int[] DirectionsY = { -1, -1, -1, 0, 1, 1, 1, 0 };

        protected Space objSpace;
        protected int nX;
        protected int nY;
        protected int nTicks;
        private int nSize;
        private bool bHit;
        private int nExplodeRemaining = nExplodeTicks;

        protected Actor(Space World, int x, int y, int Size)
        {
            objSpace = World;
            nX = World.MoveX(x, 0);
            nY = World.MoveY(y, 0);
            nSize = Size;
            Take(true);
        }

        /// <summary>
        /// Takes or gives back the units that it covers.
        /// </summary>
        private void Take(bool bTake)
        {
            for (int i = 0; i < nSize; i++)
            {
                for (int j = 0; j < nSize; j++)
                {
                    if (bTake)
                        objSpace.InertInc(nX + i, nY + j);
                    else
                        objSpace.InertDec(nX + i, nY + j);
                }
            }
        }

        /// <summary>
        /// False once it is hit and its explosion is over.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                return !bHit || nExplodeRemaining > 0;
            }
        }

        protected bool IsHit
        {
            get
            {
                return bHit;
            }
        }

        /// <summary>
        /// Animation frame for its sprite.
        /// </summary>
        protected int Frame
        {
            get
            {
                return nTicks / 4;
            }
        }

        /// <summary>
        /// Hit when a bullet is on one of its units.
        /// </summary>
        public void Test()
        {
            for (int i = 0; i < nSize; i++)
            {
                for (int j = 0; j < nSize; j++)
                {
                    if (objSpace.KillTest(nX + i, nY + j))
                        bHit = true;
                }
            }
        }

        /// <summary>
        /// Counts the ticks of its life, or of its explosion once hit.
        /// </summary>
        public virtual void DoTick()
        {
            if (bHit)
                nExplodeRemaining--;
            else
                nTicks++;
        }

        /// <summary>
        /// Moves by (dx, dy) when the units there are free, round the wrap.
        /// </summary>
        protected void Move(int dx, int dy)
        {
            Take(false);

            if (objSpace.IsAreaEmpty(nX + dx, nY + dy, nSize, nSize))
            {
                nX = objSpace.MoveX(nX, dx);
                nY = objSpace.MoveY(nY, dy);
            }

            Take(true);
        }

        /// <summary>
        /// Tries the eight directions, from a random one on, and returns the
        /// index of the first for which Free holds, or -1.
        /// </summary>
        protected static int RandomDirection(Func<int, int, bool> Free)
        {
            int nStart = RandomNumbers.Next(0, 8);

            for (int i = 0; i < 8; i++)
            {
                int d = (nStart + i) % 8;
                if (Free(DirectionsX[d], DirectionsY[d]))
                    return d;
            }

            return -1;
        }

        /// <summary>
        /// Remove from the space.
        /// </summary>
        public void Remove()
        {
            Take(false);
        }

        /// <summary>
        /// Draws the picture, or once hit the explosion over its units.
        /// </summary>
        protected void Draw(Viewport Surface, Image Picture)
        {
            if (!bHit)
            {
                Surface.DrawSprite(nX, nY, Picture);
                return;
            }

            for (int i = 0; i < nSize; i++)
            {
                for (int j = 0; j < nSize; j++)
                {
                    Surface.DrawSprite(nX + i, nY + j, SpriteSource.Explode);
                }
            }
        }
    }
}
