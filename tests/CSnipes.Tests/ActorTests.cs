/*
 * Drives a face, bullets, a factory and a snipe directly on small spaces, calling DoTick,
 * CreateBullet, CreateSnipe, Test and Remove in the order a game loop would. Each test then checks
 * positions, which units are taken or hold a bullet, and which actors are alive. In a map, each
 * string is one row from the top and '#' marks a wall unit.
 */
using System.Collections.Generic;
using CSnipes;
using Xunit;

namespace CSnipes.Tests
{
    public class ActorTests
    {
        [Fact]
        public void ArrowKeysMoveTheFaceRoundTheWrapUntilAWallStopsIt()
        {
            // The wall fills column 4 from row 4 to row 7, so it blocks a face that covers rows 7
            // and 0 but not one higher up.
            Space s = World.Map(
                "........",
                "........",
                "........",
                "........",
                "....#...",
                "....#...",
                "....#...",
                "....#...");
            Face f = new Face(s, 0, 0);
            f.MoveUp = true;
            f.MoveLeft = true;
            // The face moves only on even tick counts, so the second of two ticks steps it by (-1,
            // -1), wrapping (0, 0) to (7, 7).
            World.Tick(f, 2);
            Assert.Equal(7, f.CurrentX);
            Assert.Equal(7, f.CurrentY);

            f.MoveUp = false;
            f.MoveLeft = false;
            f.MoveRight = true;
            // Twenty ticks give ten steps right: 7 wraps to 0, then 1 and 2. The step to 3 would
            // cover the wall unit (4, 7), so it and every later step are refused and x stays 2.
            World.Tick(f, 20);
            Assert.Equal(2, f.CurrentX);
            Assert.Equal(7, f.CurrentY);
        }

        [Fact]
        public void FireKeysShootInEightDirectionsFromOutsideTheFace()
        {
            Space s = World.Open(12, 12);
            Face f = new Face(s, 4, 4);
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    f.FireLeft = dx < 0;
                    f.FireRight = dx > 0;
                    f.FireUp = dy < 0;
                    f.FireDown = dy > 0;
                    Bullet b = null;
                    // Bullets come only on ticks that are a multiple of four, so four ticks are
                    // enough. With no fire key held, both directions are 0 and no bullet is made.
                    for (int i = 0; i < 4 && b == null; i++)
                    {
                        f.DoTick();
                        b = f.CreateBullet();
                    }
                    if (dx == 0 && dy == 0)
                    {
                        Assert.Null(b);
                        continue;
                    }
                    // The unit checked lies just outside the face on each axis fired along: 6 for
                    // +1, past the face's 4 and 5, and 3 for -1. The face must survive its own
                    // Test.
                    Assert.True(s.KillTest(dx > 0 ? 6 : 4 + dx, dy > 0 ? 6 : 4 + dy));
                    f.Test();
                    Assert.True(f.IsAlive);
                    b.Remove();
                }
            }
        }

        [Fact]
        public void TheFaceNeverRunsIntoItsOwnBullets()
        {
            // The space is 36 units wide with a wall at x = 35, so a face two units wide can get
            // no further right than x = 33.
            Space s = World.Map(
                "...................................#",
                "...................................#",
                "...................................#",
                "...................................#");
            Face f = new Face(s, 0, 0);
            f.MoveRight = true;
            f.FireRight = true;
            List<Bullet> bullets = new List<Bullet>();
            // Fifty moves would take the face well past the wall, so it ends at 33, and it must
            // still be alive after firing right every fourth tick.
            for (int i = 0; i < 100; i++)
            {
                f.DoTick();
                bullets.ForEach(b => b.DoTick());
                Bullet n = f.CreateBullet();
                if (n != null)
                    bullets.Add(n);
                f.Test();
                bullets.ForEach(b => b.Test());
                bullets.FindAll(b => !b.IsAlive).ForEach(b => b.Remove());
                bullets.RemoveAll(b => !b.IsAlive);
            }
            Assert.Equal(33, f.CurrentX);
            Assert.True(f.IsAlive);
        }

        [Fact]
        public void ABulletDiesAtAWallUnlessWallBounceTurnsADiagonalOffItsFlatSide()
        {
            // (3, 2) is a wall whose flat side faces west, its branch east.
            Space s = World.Map(
                "...#....",
                "...#....",
                "...####.",
                "...#....",
                "...#....",
                "...#....",
                "...#....",
                "...#....");
            // A straight bullet dies at the wall even with Bounce set, and so does a diagonal
            // without it. Only the bouncing diagonal survives.
            Bullet straight = new Bullet(s, BulletType.Face, 1, 2, 1, 0);
            straight.Bounce = true;
            Bullet plain = new Bullet(s, BulletType.Face, 1, 0, 1, 1);
            Bullet bouncing = new Bullet(s, BulletType.Face, 1, 0, 1, 1);
            bouncing.Bounce = true;
            foreach (Bullet b in new[] { straight, plain, bouncing })
                b.DoTick();
            Assert.False(straight.IsAlive);
            Assert.False(plain.IsAlive);
            Assert.True(bouncing.IsAlive);
            Assert.True(s.KillTest(2, 2));
        }

        [Fact]
        public void AFactoryMakesSnipesBesideItAndExplodesWhenShot()
        {
            Space s = World.Open(8, 8);
            Factory f = new Factory(s, 2, 2);
            Snipe n = f.CreateSnipe();
            // Stepping back from the snipe's fire unit by its heading gives the unit the snipe
            // stands on. That unit is 2 + Beside(heading): 4 for +1, 1 for -1, 2 for 0.
            int x = s.MoveX(n.FireX, -n.DirectionX);
            int y = s.MoveY(n.FireY, -n.DirectionY);
            Assert.Equal(n.DirectionX > 0 ? 4 : 2 + n.DirectionX, x);
            Assert.Equal(n.DirectionY > 0 ? 4 : 2 + n.DirectionY, y);
            Assert.True(s.InertTest(x, y));
            n.Remove();

            // The bullet from (0, 3) heading east hits the factory and dies, and a hit factory
            // makes no snipes.
            Bullet b = new Bullet(s, BulletType.Face, 0, 3, 1, 0);
            b.DoTick();
            f.Test();
            b.Test();
            Assert.False(b.IsAlive);
            Assert.Null(f.CreateSnipe());
            // The explosion lasts eight ticks, so the factory is alive after seven and dead after
            // the eighth.
            World.Tick(f, 7);
            Assert.True(f.IsAlive);
            f.DoTick();
            Assert.False(f.IsAlive);
            f.Remove();
            Assert.True(s.IsAreaEmpty(0, 0, 8, 8));

            Space boxed = World.Map(
                "####....",
                "#..#....",
                "#..#....",
                "####....",
                "........",
                "........",
                "........",
                "........");
            // Every unit beside a factory at (1, 1) in this ring is a wall, so RandomDirection
            // gives -1.
            Assert.Null(new Factory(boxed, 1, 1).CreateSnipe());
        }

        [Fact]
        public void ASnipeTurnsAwayFromWallsAndReloadsAfterFiring()
        {
            Space s = World.Map(
                "########",
                "#......#",
                "#......#",
                "#......#",
                "#......#",
                "#......#",
                "#......#",
                "########");
            Snipe n = new Snipe(s, 5, 3, 1, 0);
            Assert.True(n.CanFire);
            n.OnSnipeFire();
            Assert.False(n.CanFire);
            HashSet<int> headings = new HashSet<int>();
            for (int i = 0; i < 400; i++)
            {
                n.DoTick();
                Assert.False(s.WallTest(n.FireX, n.FireY));
                // DirectionX * 3 + DirectionY differs for each of the nine (x, y) pairs, so the
                // set counts distinct headings. Over 400 ticks the fire unit must never be a wall,
                // more than two headings must occur, and the snipe must be able to fire again.
                headings.Add(n.DirectionX * 3 + n.DirectionY);
            }
            Assert.True(headings.Count > 2);
            Assert.True(n.CanFire);
        }
    }
}
