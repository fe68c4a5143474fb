namespace CSnipes
{
    /// <summary>
    /// A snipe factory: 2 x 2 units that make snipes beside them.
    /// </summary>
    public class Factory : Actor
    {
        public Factory(Space World, int x, int y) : base(World, x, y, 2)
        {
        }

        public void Draw(Viewport Surface)
        {
            Draw(Surface, SpriteSource.Factory(Frame));
        }

        /// <summary>
        /// A new snipe on a free unit beside the factory, heading away from it,
        /// or null when there is no room.
        /// </summary>
        public Snipe CreateSnipe()
        {
            if (IsHit)
                return null;

            int d = RandomDirection((dx, dy) => objSpace.IsAreaEmpty(nX + Beside(dx), nY + Beside(dy), 1, 1));

            if (d < 0)
                return null;

            int DirX = DirectionsX[d];
            int DirY = DirectionsY[d];
            return new Snipe(objSpace, nX + Beside(DirX), nY + Beside(DirY), DirX, DirY);
        }

        /// <summary>
        /// Offset from the factory's top left to the unit beside it in a unit
        /// direction: one before it, or two on past its 2 x 2 units.
        /// </summary>
        private static int Beside(int Direction)
        {
            return Direction > 0 ? 2 : Direction;
        }
    }
}
