/*
 * Holds one cell of a grid: its coordinates, path and visit flags, and a bit set of its own left
 * and top walls that RemoveWall clears and HasLeft and HasTop read.
 */
namespace CSnipes
{
    public class Cell
    {
        private int x;
        private int y;
        /// <summary>
        /// Every cell starts with both walls in place.
        /// </summary>
        private CellWalls walls = (CellWalls.Left | CellWalls.Top);
        
        public bool InPath;
        public bool Visited;

        public Cell(int TargetX, int TargetY)
        {
            x = TargetX;
            y = TargetY;
        }
        
        public int X
        {
            get
            {
                return x;
            }
        }
        
        public int Y
        {
            get
            {
                return y;
            }
        }

        public bool HasLeft
        {
            get
            {
                return (walls & CellWalls.Left) != 0;
            }
        }

        public bool HasTop
        {
            get
            {
                return (walls & CellWalls.Top) != 0;
            }

        }

        public void RemoveWall(CellWalls Remove)
        {
            walls &= ~Remove;
        }
    }
}
