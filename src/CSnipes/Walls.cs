/*
 * A flag set with one bit for each side a wall joins, so every named shape is a union of those
 * four bits.
 */
using System;

namespace CSnipes
{
    /// <summary>
    /// How a wall unit joins the wall units beside it.
    /// </summary>
    [Flags]
    public enum Walls
    {
        None = 0,
        West = 1,
        North = 2,
        East = 4,
        South = 8,
        Horizontal = West | East,
        Vertical = North | South,
        /// <summary>
        /// Joins east and south, value 4 + 8 = 12, so the wall turns down from the right.
        /// </summary>
        TopLeftCorner = East | South,
        TopRightCorner = West | South,
        BottomLeftCorner = East | North,
        BottomRightCorner = West | North,
        HorizontalNorth = West | East | North,
        HorizontalSouth = West | East | South,
        VerticalEast = North | South | East,
        VerticalWest = North | South | West,
        Middle = West | North | East | South
    }
}
