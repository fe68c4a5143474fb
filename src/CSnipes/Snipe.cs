/*
 * A one-unit snipe walks in a straight line and fires from the unit in front of it. It turns when
 * that unit is blocked, and sometimes at random. DoTick first lets Actor count the tick, then
 * counts down the reload on every tick. It moves only on every fourth tick, and after each move it
 * may pick a new free direction. CanFire stays false for 40 ticks after OnSnipeFire.
 */
namespace CSnipes
{
    /// <summary>
    /// A snipe: a body of one unit, with its arrow on the unit in front of it.
    /// </summary>
    public class Snipe : Actor
    {
        private const int nMoveTicks = 4;
        private const int nReloadTicks = 40;
        private const int nPercentTurn = 10;

        private int nDirX;
        private int nDirY;
        private int nReloadRemaining;

        public bool Cocked;
        public bool Aggitated;
        public int Distance2;

        public Snipe(Space World, int x, int y, int DirX, int DirY) : base(World, x, y, 1)
        {
            nDirX = DirX;
            nDirY = DirY;
        }

        public int DirectionX
        {
            get
            {
                return nDirX;
            }
        }

        public int DirectionY
        {
            get
            {
                return nDirY;
            }
        }

        /// <summary>
        /// The unit in front, where its bullets start.
        /// </summary>
        public int FireX
        {
            get
            {
                // The unit in front wraps round the space; with nX at Width - 1 and nDirX 1 it is
                // 0.
                return objSpace.MoveX(nX, nDirX);
            }
        }

        public int FireY
        {
            get
            {
                return objSpace.MoveY(nY, nDirY);
            }
        }

        public bool CanFire
        {
            get
            {
                return !IsHit && nReloadRemaining == 0;
            }
        }

        public void OnSnipeFire()
        {
            nReloadRemaining = nReloadTicks;
        }

        public override void DoTick()
        {
            base.DoTick();

            if (IsHit)
                return;

            // The reload counts down on every tick, not just on move ticks.
            if (nReloadRemaining > 0)
                nReloadRemaining--;

            // nTicks rises only while not hit, so with nMoveTicks 4 it steps on ticks 4, 8, 12 and
            // so on.
            if (nTicks % nMoveTicks != 0)
                return;

            Move(nDirX, nDirY);

            // After the step, a blocked unit ahead or a 10 percent chance sends it looking for any
            // free neighbour from a random start. If none is free, it keeps its old direction.
            if (!objSpace.IsAreaEmpty(FireX, FireY, 1, 1) || RandomNumbers.Percent(nPercentTurn))
            {
                int d = RandomDirection((dx, dy) => objSpace.IsAreaEmpty(nX + dx, nY + dy, 1, 1));
                if (d >= 0)
                {
                    nDirX = DirectionsX[d];
                    nDirY = DirectionsY[d];
                }
            }
        }

        public void Draw(Viewport Surface)
        {
            Draw(Surface, SpriteSource.CenterSnipe);

            // Once hit, only the explosion is drawn, with no arrow.
            if (!IsHit)
                Surface.DrawSprite(FireX, FireY, SpriteSource.SnipeArrow(nDirX, nDirY));
        }
    }
}
