/*
 * Builds one fixed tile map as a list of 24 rows, each a list of 40 TileType values, so a cell is
 * read as grid[row][column]. Outside two rectangular blocks, rows alternate between a TileType.Fi
 * and TileType.NW pattern and rows of only TileType.NW. The two blocks both span columns 4 to 35.
 * They stack one above the other, in rows 6 to 11 and rows 12 to 17. Each block is ringed by
 * TileType.Wa and filled mostly with TileType.Bu. Nothing is cached or shared between calls: the
 * single method takes no input and builds the whole structure from literals each time it runs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds only the layout literal and no fields, so there is no state to set up, reset or order
/// calls around.
/// </summary>
public static partial class LayoutUtility
{
    /// <summary>
    /// Returns a new nested list on every call, because the expression body runs all the collection
    /// initialisers again; a caller may therefore edit its copy without changing what the next
    /// caller gets. Each block's TileType.Wa ring is its top and bottom rows (6 and 11, or 12 and
    /// 17) plus columns 4 and 35. Inside the ring, columns 5–6 and 33–34 hold TileType.SN,
    /// TileType.No, TileType.EC and TileType.Co, and columns 7–32 are TileType.Bu, 26 tiles wide.
    /// TileType.EC and TileType.Co swap sides between the blocks: row 8 has EC at column 5 and Co
    /// at column 33, and row 14 has the reverse. Row lengths are not checked here, so every row
    /// must keep exactly 40 entries.
    /// </summary>
    static List<List<TileType>> GetDualLanes() =>
        new List<List<TileType>>
        {           
            new List<TileType>
            {
                // Each row is written as five lines of eight tiles, so a tile's column index is
                // its line number within the row times eight plus its position on that line. For
                // example, the TileType.EC in row 8 is sixth on the row's first line, which gives
                // 0 × 8 + 5 = column 5. Even-numbered rows put TileType.Fi on even columns and
                // TileType.NW on odd ones, and odd-numbered rows are all TileType.NW. TileType.Fi
                // therefore lands only where both the row and the column are even. Rows 6–17 keep
                // that pattern only in columns 0–3 and 36–39, on either side of the blocks.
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
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>           
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.Wa, TileType.SN, TileType.SN, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.SN, TileType.SN, TileType.Wa, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Wa, TileType.EC, TileType.No, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Co, TileType.No, TileType.Wa, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>           
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.Wa, TileType.No, TileType.No, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.No, TileType.No, TileType.Wa, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>         
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Wa, TileType.SN, TileType.SN, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.SN, TileType.SN, TileType.Wa, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.Wa, TileType.SN, TileType.SN, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.SN, TileType.SN, TileType.Wa, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Wa, TileType.Co, TileType.No, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.EC, TileType.No, TileType.Wa, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.Wa, TileType.No, TileType.No, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.No, TileType.No, TileType.Wa, TileType.NW, TileType.NW, TileType.NW, TileType.NW
            },
            new List<TileType>
            {
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Wa, TileType.SN, TileType.SN, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu,
                TileType.Bu, TileType.SN, TileType.SN, TileType.Wa, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>
            {
                TileType.NW, TileType.NW, TileType.NW, TileType.NW, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa,
                TileType.Wa, TileType.Wa, TileType.Wa, TileType.Wa, TileType.NW, TileType.NW, TileType.NW, TileType.NW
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
