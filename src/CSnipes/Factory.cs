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

            // Beside a 2 x 2 factory: one unit before it, or two on from its top left.
            int d = RandomDirection((dx, dy) =>
                objSpace.IsAreaEmpty(nX + (dx > 0 ? 2 : dx), nY + (dy > 0 ? 2 : dy), 1, 1));

            if (d < 0)
                return null;

            int DirX = DirectionsX[d];
            int DirY = DirectionsY[d];
            return new Snipe(objSpace, nX + (DirX > 0 ? 2 : DirX), nY + (DirY > 0 ? 2 : DirY), DirX, DirY);
        }
    }
}
