/*
 * Checks the maze and the space built on it: a Grid is walked cell by cell through missing walls,
 * a Space from a Grid is walked with the face's 2 x 2 footprint, and small text-drawn spaces pin
 * down wall kinds, wrapping, bullet counts, line of sight and where a Viewport puts units on
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CSnipes;
using Xunit;

namespace CSnipes.Tests
{
    public class MazeTests
    {
        /// <summary>
        /// Each cell holds only its own left and top walls, so counting the absent ones counts
        /// every opened wall once.
        /// </summary>
        private static int RemovedWalls(Grid g)
        {
            int n = 0;
            for (int x = 0; x < g.Width; x++)
                for (int y = 0; y < g.Height; y++)
                    n += (g[x, y].HasLeft ? 0 : 1) + (g[x, y].HasTop ? 0 : 1);
            return n;
        }

        [Fact]
        public void EachMazeIsATreeOverAllCellsAndRoomsOpenMore()
        {
            // A maze over all 256 cells with no loop takes away exactly 255 walls;
            // a room takes away walls inside it, which always closes a loop.
            Grid maze = new Grid(16, 16, 0);
            Assert.Equal(255, RemovedWalls(maze));
            Assert.True(RemovedWalls(new Grid(16, 16, 3)) > 255);

            HashSet<Cell> reached = new HashSet<Cell> { maze[0, 0] };
            Queue<Cell> todo = new Queue<Cell>(reached);
            while (todo.Count > 0)
            {
                Cell c = todo.Dequeue();
                // Left and up come from this cell's walls, right and down from the neighbour's,
                // since each wall belongs to the cell right of or below it.
                Cell[] next = {
                    c.HasLeft ? null : maze[c.X - 1, c.Y], maze[c.X + 1, c.Y].HasLeft ? null : maze[c.X + 1, c.Y],
                    c.HasTop ? null : maze[c.X, c.Y - 1], maze[c.X, c.Y + 1].HasTop ? null : maze[c.X, c.Y + 1] };
                foreach (Cell n in next)
                    if (n != null && reached.Add(n))
                        todo.Enqueue(n);
            }
            // All 256 cells reached with exactly 255 walls gone means one passage tree with no
            // loop.
            Assert.Equal(256, reached.Count);
        }

        [Fact]
        public void AGameMazeDrawsEveryWallAndTheFaceReachesEveryCell()
        {
            Space s = new Space(new Grid(16, 16, 3));
            Walls[] drawn = { Walls.TopLeftCorner, Walls.TopRightCorner, Walls.BottomLeftCorner, Walls.BottomRightCorner,
                Walls.Horizontal, Walls.Vertical, Walls.Middle, Walls.HorizontalNorth, Walls.VerticalEast,
                Walls.HorizontalSouth, Walls.VerticalWest };
            // A unit is a wall exactly when it gets one of the eleven drawn kinds.
            for (int x = 0; x < s.Width; x++)
                for (int y = 0; y < s.Height; y++)
                    Assert.Equal(s.WallTest(x, y), Array.IndexOf(drawn, s.WallAt(x, y)) >= 0);

            // Every place where the 2 x 2 face fits, reached one unit step at a time.
            int half = Space.GridCellSize / 2;
            HashSet<Point> reached = new HashSet<Point> { new Point(half, half) };
            Queue<Point> todo = new Queue<Point>(reached);
            while (todo.Count > 0)
            {
                Point p = todo.Dequeue();
                foreach (Point d in new[] { new Point(1, 0), new Point(-1, 0), new Point(0, 1), new Point(0, -1) })
                {
                    // Steps wrap round the edges; a place is kept only if the whole 2 x 2 area
                    // there is free.
                    Point n = new Point(s.MoveX(p.X, d.X), s.MoveY(p.Y, d.Y));
                    if (s.IsAreaEmpty(n.X, n.Y, 2, 2) && reached.Add(n))
                        todo.Enqueue(n);
                }
            }
            for (int x = 0; x < 16; x++)
                for (int y = 0; y < 16; y++)
                    Assert.Contains(new Point(x * Space.GridCellSize + half, y * Space.GridCellSize + half), reached);
        }

        [Fact]
        public void WallKindsFollowTheWallsBesideThemAndEndsShowStraight()
        {
            Space s = World.Map(
                "........",
                ".####...",
                ".##.#...",
                ".######.",
                ".#..#...",
                "........",
                "........",
                "........");
            // (1, 1) has walls right and below, a top-left corner; (2, 1) runs left and right with
            // a stub to the south.
            Assert.Equal(Walls.TopLeftCorner, s.WallAt(1, 1));
            Assert.Equal(Walls.HorizontalSouth, s.WallAt(2, 1));
            Assert.Equal(Walls.TopRightCorner, s.WallAt(4, 1));
            Assert.Equal(Walls.VerticalEast, s.WallAt(1, 2));
            Assert.Equal(Walls.VerticalWest, s.WallAt(2, 2));
            Assert.Equal(Walls.Middle, s.WallAt(4, 3));
            // A wall on one side only, above (1, 4) or left of (6, 3), still draws straight.
            Assert.Equal(Walls.Vertical, s.WallAt(1, 4));
            Assert.Equal(Walls.Horizontal, s.WallAt(6, 3));
            Assert.Equal(Walls.None, s.WallAt(3, 2));
        }

        [Fact]
        public void TheSpaceWrapsRoundAndCountsBulletsAndSightToTheFace()
        {
            Space s = World.Map(
                "........",
                "........",
                "...#....",
                "........",
                "........",
                "........",
                "........",
                "........");
            Assert.Equal(7, s.MoveX(0, -1));
            Assert.Equal(0, s.MoveY(7, 1));
            // In 8 x 8, (11, -14) wraps to the wall at (3, 2).
            Assert.True(s.WallTest(3 + 8, 2 - 16));
            // The short way round: dx 1 across the edge, dy 2 from 6 to 8, squared and summed to
            // 5.
            Assert.Equal(1 + 4, s.Distance2(0, 0, 7, 6));

            // Marks are counted: (9, 1) wraps onto (1, 1), so one KillDec leaves the count at 1.
            s.KillInc(1, 1);
            s.KillInc(9, 1);
            s.KillDec(1, 1);
            Assert.True(s.KillTest(1, 1));
            s.KillDec(1, 1);
            Assert.False(s.KillTest(1, 1));

            // Face at (5, 2): seen from the left past the wall only the long way round.
            Assert.False(s.InLineOfSight(1, 2, 1, 0, 5, 2));
            // Looking left runs 0, 7, 6 to 5 round the edge, missing the wall at (3, 2).
            Assert.True(s.InLineOfSight(1, 2, -1, 0, 5, 2));
            Assert.True(s.InLineOfSight(2, 5, 1, -1, 5, 2));
            Assert.False(s.InLineOfSight(0, 0, 0, 1, 5, 2));
        }

        [Fact]
        public void TheViewIsCentredOnTheFaceAndShowsItAcrossTheEdge()
        {
            Space s = World.Open(16, 16);
            using (Control c = new Control { ClientSize = new Size(240, 240) })
            using (Bitmap screen = new Bitmap(240, 240))
            using (Bitmap tile = new Bitmap(24, 24))
            using (Graphics g = Graphics.FromImage(screen))
            {
                using (Graphics t = Graphics.FromImage(tile))
                    t.Clear(Color.Red);
                Viewport v = new Viewport(c, g, s, 0, 0);
                // 240 pixels over 24-pixel tiles gives 10 columns; with the face at unit 0 the
                // origin is -5 wrapped round 16, that is 11.
                Assert.Equal(10, v.Columns);
                Assert.Equal(11, v.OriginX);
                v.DrawSprite(0, 0, tile);
                v.DrawSprite(15, 15, tile);
                // Unit 0 lands in column 0 - 11 wrapped to 5 and unit 15 in column 4; column 6
                // keeps a new bitmap's zero pixel.
                Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(5 * 24, 5 * 24).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(4 * 24, 4 * 24).ToArgb());
                Assert.Equal(0, screen.GetPixel(6 * 24, 5 * 24).ToArgb());
            }
        }
    }
}
