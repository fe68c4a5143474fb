/*
 * Moves one projectile across the Space grid, one step per tick. When Bounce is set it bounces off
 * wall corners and edges. It keeps its presence on the grid registered through paired KillInc and
 * KillDec calls. DoTick moves it, Test checks for hits, IsAlive reports whether it still counts,
 * Draw renders it, and Remove takes its marks off the grid. The bReferenced flag keeps marks added
 * and removed in matched pairs: DecRef runs before the position fields change, and IncRef runs
 * only after the new position has passed MoveTest.
 */
using System;


namespace CSnipes
{
    public class Bullet
    {
        /// <summary>
        /// Animation phase shared by every bullet; Draw passes it to SpriteSource.Bullet for Face
        /// bullets, so all of them show the same frame.
        /// </summary>
        public static int Phase;

        private Space objSpace;
        
        /// <summary>
        /// Sprite integer to display.  Each unique display sprite
        /// indicates a unique display type.
        /// </summary>
        private BulletType nBulletType;

        /// <summary>
        /// Current position
        /// </summary>
        private int nX;
        private int nY;

        /// <summary>
        /// Saved last position e.g. where we were drawn last
        /// </summary>
        private int nLastX;
        private int nLastY;
        
        /// <summary>
        /// Moving direction unit vectors -1 0 or 1
        /// </summary>
        private int nDirX;
        private int nDirY;

        /// <summary>
        /// Lifetime in ticks, set to 40 plus the RandomNumbers.Next(-20, 40) draw at construction;
        /// DoTick counts it down and stops at zero, which IsAlive treats as expired.
        /// </summary>
        private int nRemainingTicks;
        private bool bKilled;
        /// <summary>
        /// True while this bullet's KillInc marks for the current and last cells are in place; it
        /// guards IncRef and DecRef so each mark is taken off exactly once.
        /// </summary>
        private bool bReferenced;
        /// <summary>
        /// Read only by WallBounce. The constructor's first MoveTest runs before any caller can set
        /// this field, so at construction it is still false and a bullet starting inside a wall is
        /// killed rather than bounced.
        /// </summary>
        public bool Bounce;
        
        public Bullet(Space World, BulletType DisplayType, int StartX, int StartY, int DirUnitX, int DirUnitY)
        {
            objSpace = World;
            nBulletType = DisplayType;
            nRemainingTicks = 40 + RandomNumbers.Next(-20, 40);

            // The bullet starts one step from the given start point along its direction, and its
            // last position equals its current one, so the first IncRef marks the same cell twice.
            nX = objSpace.MoveX(StartX, DirUnitX);
            nY = objSpace.MoveY(StartY, DirUnitY);
            nLastX = nX;
            nLastY = nY;
            nDirX = DirUnitX;
            nDirY = DirUnitY;

            // A bullet spawned in a wall is flagged killed and never registered, so later DecRef
            // calls have nothing to undo.
            if (MoveTest())
                IncRef();
        }

        private void IncRef()
        {
            // Marks both the current and the previous cell so the whole step just taken is
            // covered; when the two coincide the cell gets two marks.
            if (!bReferenced)
            {
                objSpace.KillInc(nX, nY);
                objSpace.KillInc(nLastX, nLastY);
                bReferenced = true;
            }
        }

        private void DecRef()
        {
            if (bReferenced)
            {
                objSpace.KillDec(nX, nY);
                objSpace.KillDec(nLastX, nLastY);
                bReferenced = false;
            }
        }

        /// <summary>
        /// Repeats bounces until the position is clear of walls; each successful WallBounce moves
        /// the bullet one cell, so several can happen in one call. When a bounce is refused, the
        /// bullet is flagged killed and false tells the caller to skip re-registration.
        /// </summary>
        private bool MoveTest()
        {
            while (objSpace.WallTest(nX, nY))
            {
                if (!WallBounce())
                {
                    bKilled = true;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reverses one direction component according to the wall piece at the current cell, then
        /// steps the bullet one cell along that reversed axis only. False means it cannot bounce
        /// here, and only diagonal movement reaches the switch.
        /// </summary>
        private bool WallBounce()
        {
            if (!Bounce)
                return false;

            // Unit vector has one element 0.
            // To bounce at a 90 degree angle, the 0 component must stay at zero.
            // The non-zero component must reverse.

            if (nDirX == 0 || nDirY == 0)
                return false;

            // Look at what we're bouncing off.

            Walls w = objSpace.WallAt(nX, nY);
            // Offsets applied after the switch: the reversed component is copied into one of them
            // and the other stays 0.
            int nTryX = 0;
            int nTryY = 0;

            switch (w)
            {
                case Walls.None:
                case Walls.West:
                case Walls.North:
                case Walls.East:
                case Walls.South:
                case Walls.Middle:
                    // Nothing to bounce off
                    return false;


                // Corners

                case Walls.TopLeftCorner:
                    // Example: moving (-1, +1) into a top-left corner flips Y to -1, so nTryY is
                    // -1 and the bullet moves one cell in Y with X unchanged. Moving (+1, -1)
                    // flips X instead, and the other two diagonals are refused.
                    if (nDirX < 0 && nDirY > 0)
                    {
                        nDirY *= -1;
                        nTryY = nDirY;
                    }
                    else if (nDirX > 0 && nDirY < 0)
                    {
                        nDirX *= -1;
                        nTryX = nDirX;
                    }
                    else
                    {
                        return false;
                    }
                    break;
 
                case Walls.TopRightCorner:
                   if (nDirX > 0 && nDirY > 0)
                    {
                        nDirY *= -1;
                        nTryY = nDirY;
                    }
                    else if (nDirX < 0 && nDirY < 0)
                    {
                        nDirX *= -1;
                        nTryX = nDirX;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                
                case Walls.BottomRightCorner:
                    if (nDirX > 0 && nDirY < 0)
                    {
                        nDirY *= -1;
                        nTryY = nDirY;
                    }
                    else if (nDirX < 0 && nDirY > 0)
                    {
                        nDirX *= -1;
                        nTryX = nDirX;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                
                case Walls.BottomLeftCorner:
                    if (nDirX < 0 && nDirY < 0)
                    {
                        nDirY *= -1;
                        nTryY = nDirY;
                    }
                    else if (nDirX > 0 && nDirY > 0)
                    {
                        nDirX *= -1;
                        nTryX = nDirX;
                    }
                    else
                    {
                        return false;
                    }
                    break;
                
                // Single thickness

                case Walls.HorizontalNorth:
                    // A north-side piece only bounces bullets whose nDirY is negative, and one
                    // with a positive nDirY is refused. The other single-thickness cases apply the
                    // same sign test on their own axis.
                    if (nDirY > 0)
                        return false;
                    nDirY *= -1;
                    nTryY = nDirY;
                    break;
                
                case Walls.VerticalEast:
                    if (nDirX < 0)
                        return false;
                    nDirX *= -1;
                    nTryX = nDirX;
                    break;
                
                case Walls.HorizontalSouth:
                    if (nDirY < 0)
                        return false;
                    nDirY *= -1;
                    nTryY = nDirY;
                    break;
                
                case Walls.VerticalWest:
                    if (nDirX > 0)
                        return false;
                    nDirX *= -1;
                    nTryX = nDirX;
                    break;

                // Full-thickness pieces reverse the matching component whatever its sign.
                case Walls.Vertical:
                    nDirX *= -1;
                    nTryX = nDirX;
                    break;
                
                case Walls.Horizontal:
                    nDirY *= -1;
                    nTryY = nDirY;
                    break;
            }

            // Try re-position

            nX = objSpace.MoveX(nX, nTryX);
            nY = objSpace.MoveY(nY, nTryY);

            return true;
        }

        /// <summary>
        /// Remove from surface.
        /// </summary>
        public void Remove()
        {
            DecRef();
        }

        /// <summary>
        /// Update to next time period.
        /// </summary>
        public void DoTick()
        {
            // Removes the marks at the old cells before the position fields change; otherwise the
            // KillDec calls would land on the new cells.
            DecRef();

            nLastX = nX;
            nLastY = nY;
            nX = objSpace.MoveX(nX, nDirX);
            nY = objSpace.MoveY(nY, nDirY);

            // If the move ends in a wall that cannot be bounced off, the bullet is killed, stays
            // unregistered and its tick count is not reduced.
            if (!MoveTest())
                return;

            IncRef();

            // Stops at zero so the count never goes negative; IsAlive then reports false.
            if (nRemainingTicks > 0)
                nRemainingTicks --;
        }

        /// <summary>
        /// Returns true if tick count allows display time and object
        /// has not been killed.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                if (nRemainingTicks <= 0)
                    return false;
                
                if (bKilled)
                    return false;
                
                return true;
            }
        }

        /// <summary>
        /// Test for a kill and do kill if found.
        /// </summary>
        public void Test()
        {
            if (bKilled)
                return;

            // The bullet lifts its own marks before the checks, so they see the cells without
            // them. It restores the marks afterwards even when a kill was found.
            DecRef();

            // Check for here or between times.
            
            bKilled = objSpace.KillTest(nX, nY);

            // Checking the previous cell as well covers the cell the bullet left this tick;
            // InertTest is consulted only when neither kill test hit.
            if (!bKilled)
                bKilled = objSpace.KillTest(nLastX, nLastY);

            if (!bKilled)
                bKilled = objSpace.InertTest(nX, nY);

            IncRef();
        }

        /// <summary>
        /// Do drawing.
        /// </summary>
        public void Draw(Viewport Surface)
        {
            // Bullet types other than Face and Snipe draw nothing; Snipe bullets pick their arrow
            // sprite from the current direction.
            switch (nBulletType)
            {
                case BulletType.Face:
                    Surface.DrawSprite(nX, nY, SpriteSource.Bullet(Phase));
                    break;

                case BulletType.Snipe:
                    Surface.DrawSprite(nX, nY, SpriteSource.SnipeArrow(nDirX, nDirY));
                    break;
            }
        }
    }
}
