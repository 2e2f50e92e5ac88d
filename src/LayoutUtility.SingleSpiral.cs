/*
 * Builds one fixed tile map of 36 rows with 40 TileType values each, read as grid[row][column].
 * Its background alternates rows mixing TileType.Fi and TileType.NW with rows of only TileType.NW.
 * In the middle, a TileType.Wa ring spanning rows 8 to 27 and columns 8 to 31 holds a TileType.Wa
 * spiral whose corridor is filled with TileType.Bu. That corridor joins two small cores, each a
 * 2×2 block ringed by TileType.SN. The single method takes no input, keeps no state and builds the
 * whole structure from literals on each call.
 */
using System.Collections.Generic;

public static partial class LayoutUtility
{
    /// <summary>
    /// Returns fresh lists on every call, since the return statement runs all the collection
    /// initialisers anew, so a caller may edit its copy without changing what later callers get.
    /// Being private, it is reachable only from inside LayoutUtility. The cores are rows 9–12 by
    /// columns 27–30, with TileType.Co at (row 10, column 28) and TileType.No in the other three
    /// centre cells, and rows 14–17 by columns 17–20, with TileType.EC at (15, 18) and TileType.No
    /// likewise. Row lengths are never checked, so every row must keep exactly 40 entries.
    /// </summary>
    private static List<List<TileType>> GetSingleSpiral()
    {
        // The corridor, traced from the first core: down columns 27–30 to row 26, left along rows
        // 23–26 to column 9, up columns 9–12 to row 9, right along rows 9–12 to column 25, down
        // columns 22–25 to row 21, left along rows 19–21 to column 14, then up columns 14–16 to
        // row 14, meeting the second core's TileType.SN ring at column 17. Legs are four tiles
        // wide except the last two, which are three. Inner walls: column 26 (rows 9–22), row 22
        // (columns 13–26), column 13 (rows 13–22), row 13 (columns 13–21), column 21 (rows 13–18),
        // row 18 (columns 17–21).
        return new List<List<TileType>>
        {
            new List<TileType>
            {
                // Each row is five lines of eight tiles, so a tile's column is its line within the
                // row times eight plus its place on that line; the TileType.EC in row 15, third on
                // the row's third line, sits at column 2 × 8 + 2 = 18. Even rows hold TileType.Fi
                // on even columns and TileType.NW on odd ones, and odd rows hold only TileType.NW.
                // Twelve 2×2 groups replace that background in rows 4–5, 8–9, 26–27 and 30–31,
                // each with TileType.SN on one diagonal and TileType.Wa on the other, mirrored
                // across both centre lines of the grid.
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.SN, TileType.Wa, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.SN, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.SN, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Wa, TileType.SN, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.Wa, TileType.SN, TileType.NW, TileType.NW,
                TileType.SN, TileType.Wa, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.Wa, TileType.SN,
                TileType.NW, TileType.NW, TileType.SN, TileType.Wa, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Wa, TileType.SN, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.SN, TileType.Wa, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.SN, TileType.Wa, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.SN, TileType.SN, TileType.SN, TileType.SN, TileType.Wa,
                TileType.NW, TileType.NW, TileType.Wa, TileType.SN, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.SN, TileType.Co, TileType.No, TileType.SN, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.SN, TileType.No, TileType.No, TileType.SN, TileType.Wa,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.SN, TileType.SN, TileType.SN, TileType.SN, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.SN, TileType.SN, TileType.SN, TileType.SN, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.SN, TileType.EC, TileType.No, TileType.SN, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.SN, TileType.No, TileType.No, TileType.SN, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.SN, TileType.SN, TileType.SN, TileType.SN, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.SN, TileType.Wa, TileType.Fi, TileType.NW,
                TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Wa,
                TileType.Fi, TileType.NW, TileType.Wa, TileType.SN, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.Wa, TileType.SN, TileType.NW, TileType.NW,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.NW, TileType.NW, TileType.SN, TileType.Wa, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Wa, TileType.SN, TileType.Fi, TileType.NW,
                TileType.SN, TileType.Wa, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Wa, TileType.SN,
                TileType.Fi, TileType.NW, TileType.SN, TileType.Wa, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.SN, TileType.Wa, TileType.NW, TileType.NW,
                TileType.Wa, TileType.SN, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.SN, TileType.Wa,
                TileType.NW, TileType.NW, TileType.Wa, TileType.SN, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW,
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW,
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            }
        };
    }
}
