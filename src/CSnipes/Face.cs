namespace CSnipes
{
    /// <summary>
    /// The player: 2 x 2 units, moved with the arrow keys and fired with A W D X.
    /// </summary>
    public class Face : Actor
    {
        /// <summary>
        /// The face moves on every second tick and fires on every fourth, a tick
        /// on which it moved, so that it never runs into a bullet of its own.
        /// </summary>
        private const int nMoveTicks = 2;
        private const int nFireTicks = 4;

        public bool MoveUp;
        public bool MoveDown;
        public bool MoveLeft;
        public bool MoveRight;
        public bool FireUp;
        public bool FireDown;
        public bool FireLeft;
        public bool FireRight;
        public bool Visible = true;

        public Face(Space World, int x, int y) : base(World, x, y, 2)
        {
        }

        public int CurrentX
        {
            get
            {
                return nX;
            }
        }

        public int CurrentY
        {
            get
            {
                return nY;
            }
        }

        private static int Direction(bool Negative, bool Positive)
        {
            return (Positive ? 1 : 0) - (Negative ? 1 : 0);
        }

        public override void DoTick()
        {
            base.DoTick();

            if (!IsHit && nTicks % nMoveTicks == 0)
                Move(Direction(MoveLeft, MoveRight), Direction(MoveUp, MoveDown));
        }

        /// <summary>
        /// A bullet in the direction of the fire keys held, starting outside the face,
        /// or null.
        /// </summary>
        public Bullet CreateBullet()
        {
            int dx = Direction(FireLeft, FireRight);
            int dy = Direction(FireUp, FireDown);

            if (IsHit || nTicks % nFireTicks != 0 || (dx == 0 && dy == 0))
                return null;

            return new Bullet(objSpace, BulletType.Face, dx > 0 ? nX + 1 : nX, dy > 0 ? nY + 1 : nY, dx, dy);
        }

        public void Draw(Viewport Surface, bool AllowShooting)
        {
            if (Visible && AllowShooting)
                Draw(Surface, SpriteSource.Face(Frame));
            else
                Draw(Surface, SpriteSource.InvisibleFace(Frame));
        }
    }
}
