/*
 * Builds one fixed tile layout as a list of 24 lists of TileType, each holding 46 entries, so the
 * result can be read as grid[row][column]. Most of the grid is a background in which TileType.Fi
 * sits at every even column of every even row and TileType.NW fills the rest. Rows 6 through 17
 * replace the middle of that background with a framed region made of TileType.Wa, TileType.Bu,
 * TileType.SN, TileType.No, TileType.EC and TileType.Co. The method takes no input and has no
 * branches, so the grid it returns is always the same.
 */
using System.Collections.Generic;
using UnityEngine;


public static partial class LayoutUtility
{


    /// <summary>
    /// Private to LayoutUtility, so only members of this partial class can call it. Nothing checks
    /// the grid's shape at run time, so code that indexes it relies on 24 inner lists of 46 entries
    /// each. Adding or dropping one entry in a row shifts every later column of that row only,
    /// which leaves the other rows unchanged and the grid no longer rectangular.
    /// </summary>
    private static List<List<TileType>> GetWavy()
    {
        // Each call allocates new outer and inner lists, so a caller may edit the returned grid
        // without changing what the next call returns. Inside rows 6 to 17, the frame of
        // TileType.Wa spans columns 8 to 37 through row 11. From row 12 on it narrows to columns
        // 12 to 33, and the background pattern returns in columns 8 to 11 and 34 to 37. Columns
        // 13–16, 18–21, 24–27 and 29–32 hold TileType.Bu in rows 7 to 16, which makes 4 × 4 × 10 =
        // 160 entries.
        return new List<List<TileType>>
        {
            new List<TileType>{
                // Every even row outside 6 to 17 alternates TileType.Fi and TileType.NW starting
                // with Fi, so grid[0][44] is Fi and grid[0][45] is NW; odd rows outside that range
                // are all NW. Rows 7 to 10 hold two 4 × 4 blocks at columns 9–12 and 33–36, each
                // bordered by TileType.SN. In their cores, grid[8][10] is TileType.EC, grid[8][34]
                // is TileType.Co, and the other core entries are TileType.No. Row 16 has
                // TileType.SN at columns 17 and 28, where rows 7 to 15 have TileType.Wa. Row 7
                // likewise has TileType.SN at columns 22 and 23, where rows 8 to 16 have
                // TileType.Wa.
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW,
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW,
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW,
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.Wa , TileType.SN , TileType.SN , TileType.SN , TileType.SN , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.SN , TileType.SN , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.SN , TileType.SN , TileType.SN , TileType.SN , TileType.Wa , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Wa , TileType.SN , TileType.EC , TileType.No , TileType.SN , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.SN , TileType.Co , TileType.No , TileType.SN , TileType.Wa , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.Wa , TileType.SN , TileType.No , TileType.No , TileType.SN , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.SN , TileType.No , TileType.No , TileType.SN , TileType.Wa , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Wa , TileType.SN , TileType.SN , TileType.SN , TileType.SN , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.SN , TileType.SN , TileType.SN , TileType.SN , TileType.Wa , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu , TileType.Bu, TileType.Wa, TileType.Bu, TileType.Bu , TileType.Bu, TileType.Bu, TileType.Wa, TileType.Wa , TileType.Bu, TileType.Bu, TileType.Bu, TileType.Bu , TileType.Wa, TileType.Bu, TileType.Bu, TileType.Bu , TileType.Bu, TileType.Wa, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW,
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.Wa, TileType.Bu, TileType.Bu , TileType.Bu, TileType.Bu, TileType.Wa , TileType.Bu, TileType.Bu , TileType.Bu, TileType.Bu, TileType.Wa , TileType.Wa, TileType.Bu, TileType.Bu , TileType.Bu, TileType.Bu, TileType.Wa , TileType.Bu, TileType.Bu , TileType.Bu, TileType.Bu, TileType.Wa , TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW,
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.SN , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Wa , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.SN , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Bu , TileType.Wa , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW , TileType.Fi , TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.Wa , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW , TileType.NW
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW,
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW,
            },
            new List<TileType>{
                TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW , TileType.Fi, TileType.NW, TileType.Fi, TileType.NW, TileType.Fi, TileType.NW
            },
            new List<TileType>{
                TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW, TileType.NW, TileType.NW , TileType.NW, TileType.NW,
            },
        };
    }
}
