using System;

namespace CSnipes
{
    /// <summary>
    /// The world, in units of one 24 pixel tile: the maze's walls, the bullets on
    /// each unit and the units taken by the face, the factories and the snipes.
    /// It wraps round at its edges, and every member takes any coordinate.
    /// </summary>
    public class Space
    {
        /// <summary>
        /// One maze cell in units: its top row and left column hold its walls.
        /// </summary>
        public const int GridCellSize = 4;

        private int nWidth;
        private int nHeight;
        private bool[,] walls;
        private int[,] kills;
        private int[,] inert;

        public Space(Grid Maze)
        {
            nWidth = Maze.Width * GridCellSize;
            nHeight = Maze.Height * GridCellSize;
            walls = new bool[nWidth, nHeight];
            kills = new int[nWidth, nHeight];
            inert = new int[nWidth, nHeight];

            for (int cx = 0; cx < Maze.Width; cx++)
            {
                for (int cy = 0; cy < Maze.Height; cy++)
                {
                    Cell c = Maze[cx, cy];
                    int x = cx * GridCellSize;
                    int y = cy * GridCellSize;

                    for (int i = 1; i < GridCellSize; i++)
                    {
                        walls[x + i, y] = c.HasTop;
                        walls[x, y + i] = c.HasLeft;
                    }

                    // The corner stands where any of the four walls that meet there does.
                    walls[x, y] = c.HasTop || c.HasLeft || Maze[cx - 1, cy].HasTop || Maze[cx, cy - 1].HasLeft;
                }
            }
        }

        public int Width
        {
            get
            {
                return nWidth;
            }
        }

        public int Height
        {
            get
            {
                return nHeight;
            }
        }

        public int MoveX(int x, int dx)
        {
            return Grid.Wrap(x + dx, nWidth);
        }

        public int MoveY(int y, int dy)
        {
            return Grid.Wrap(y + dy, nHeight);
        }

        public bool WallTest(int x, int y)
        {
            return walls[MoveX(x, 0), MoveY(y, 0)];
        }

        /// <summary>
        /// The kind of wall at a unit, from the wall units beside it.
        /// </summary>
        public Walls WallAt(int x, int y)
        {
            if (!WallTest(x, y))
                return Walls.None;

            Walls w = Walls.None;
            if (WallTest(x - 1, y)) w |= Walls.West;
            if (WallTest(x, y - 1)) w |= Walls.North;
            if (WallTest(x + 1, y)) w |= Walls.East;
            if (WallTest(x, y + 1)) w |= Walls.South;

            // The end of a wall shows as the straight wall that it ends.
            switch (w)
            {
                case Walls.West:
                case Walls.East:
                    return Walls.Horizontal;

                case Walls.North:
                case Walls.South:
                    return Walls.Vertical;
            }

            return w;
        }

        public void KillInc(int x, int y)
        {
            kills[MoveX(x, 0), MoveY(y, 0)]++;
        }

        public void KillDec(int x, int y)
        {
            kills[MoveX(x, 0), MoveY(y, 0)]--;
        }

        /// <summary>
        /// True when a bullet is on the unit.
        /// </summary>
        public bool KillTest(int x, int y)
        {
            return kills[MoveX(x, 0), MoveY(y, 0)] > 0;
        }

        public void InertInc(int x, int y)
        {
            inert[MoveX(x, 0), MoveY(y, 0)]++;
        }

        public void InertDec(int x, int y)
        {
            inert[MoveX(x, 0), MoveY(y, 0)]--;
        }

        /// <summary>
        /// True when the face, a factory or a snipe takes the unit.
        /// </summary>
        public bool InertTest(int x, int y)
        {
            return inert[MoveX(x, 0), MoveY(y, 0)] > 0;
        }

        /// <summary>
        /// True when no wall and no object is in the area.
        /// </summary>
        public bool IsAreaEmpty(int x, int y, int w, int h)
        {
            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    if (WallTest(x + i, y + j) || InertTest(x + i, y + j))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Squared distance in units, the short way round.
        /// </summary>
        public int Distance2(int x1, int y1, int x2, int y2)
        {
            int dx = MoveX(x2, -x1);
            int dy = MoveY(y2, -y1);
            dx = Math.Min(dx, nWidth - dx);
            dy = Math.Min(dy, nHeight - dy);
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// True when stepping from (x, y) by (dx, dy) reaches the face's 2 x 2 area
        /// at (TargetX, TargetY) before any wall.
        /// </summary>
        public bool InLineOfSight(int x, int y, int dx, int dy, int TargetX, int TargetY)
        {
            for (int n = 0; n < nWidth + nHeight; n++)
            {
                x = MoveX(x, dx);
                y = MoveY(y, dy);

                if (MoveX(x, -TargetX) < 2 && MoveY(y, -TargetY) < 2)
                    return true;

                if (WallTest(x, y))
                    return false;
            }

            return false;
        }
    }
}
