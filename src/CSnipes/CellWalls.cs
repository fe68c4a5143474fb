/*
 * Walls a maze cell can own; Left and Top combine as flags.
 */
using System;

namespace CSnipes
{
    [Flags]
    public enum CellWalls
    {
        Left = 1,
        Top = 2
    }
}
