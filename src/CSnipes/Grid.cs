using System.Collections.Generic;

namespace CSnipes
{
    /// <summary>
    /// A maze of cells on a grid that wraps round at its edges: the cell to the
    /// right of the last column is the first, the cell below the last row the top one.
    /// </summary>
    public class Grid
    {
        private int nWidth;
        private int nHeight;
        private Cell[,] cells;

        public Grid(int Width, int Height, int RoomCount)
        {
            nWidth = Width;
            nHeight = Height;
            cells = new Cell[Width, Height];

            for (int x = 0; x < Width; x++)
            {
                for (int y = 0; y < Height; y++)
                {
                    cells[x, y] = new Cell(x, y);
                }
            }

            Carve();

            for (int i = 0; i < RoomCount; i++)
            {
                OpenRoom(RandomNumbers.Next(0, Width), RandomNumbers.Next(0, Height),
                    RandomNumbers.Next(2, 4), RandomNumbers.Next(2, 4));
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

        /// <summary>
        /// The cell at (x, y), wrapped into the grid.
        /// </summary>
        public Cell this[int x, int y]
        {
            get
            {
                return cells[Wrap(x, nWidth), Wrap(y, nHeight)];
            }
        }

        /// <summary>
        /// Wraps n into 0 to Size - 1.
        /// </summary>
        public static int Wrap(int n, int Size)
        {
            return ((n % Size) + Size) % Size;
        }

        /// <summary>
        /// Wilson's algorithm: from each cell outside the maze a random walk runs
        /// until it meets the maze, any loop in it erased, and is then carved in.
        /// </summary>
        private void Carve()
        {
            this[RandomNumbers.Next(0, nWidth), RandomNumbers.Next(0, nHeight)].Visited = true;

            foreach (Cell start in cells)
            {
                List<Cell> path = new List<Cell>();
                Cell c = start;

                while (!c.Visited)
                {
                    if (c.InPath)
                    {
                        while (path[path.Count - 1] != c)
                        {
                            path[path.Count - 1].InPath = false;
                            path.RemoveAt(path.Count - 1);
                        }
                    }
                    else
                    {
                        c.InPath = true;
                        path.Add(c);
                    }

                    switch (RandomNumbers.Next(0, 4))
                    {
                        case 0: c = this[c.X - 1, c.Y]; break;
                        case 1: c = this[c.X + 1, c.Y]; break;
                        case 2: c = this[c.X, c.Y - 1]; break;
                        default: c = this[c.X, c.Y + 1]; break;
                    }
                }

                path.Add(c);

                for (int i = 0; i + 1 < path.Count; i++)
                {
                    Join(path[i], path[i + 1]);
                    path[i].InPath = false;
                    path[i].Visited = true;
                }
            }
        }

        /// <summary>
        /// Removes the wall between two cells side by side.
        /// </summary>
        private void Join(Cell a, Cell b)
        {
            if (this[a.X + 1, a.Y] == b)
                b.RemoveWall(CellWalls.Left);
            else if (this[b.X + 1, b.Y] == a)
                a.RemoveWall(CellWalls.Left);
            else if (this[a.X, a.Y + 1] == b)
                b.RemoveWall(CellWalls.Top);
            else
                a.RemoveWall(CellWalls.Top);
        }

        /// <summary>
        /// Takes away the walls inside a block of cells.
        /// </summary>
        private void OpenRoom(int x, int y, int RoomWidth, int RoomHeight)
        {
            for (int i = 0; i < RoomWidth; i++)
            {
                for (int j = 0; j < RoomHeight; j++)
                {
                    if (i > 0)
                        this[x + i, y + j].RemoveWall(CellWalls.Left);

                    if (j > 0)
                        this[x + i, y + j].RemoveWall(CellWalls.Top);
                }
            }
        }
    }
}
