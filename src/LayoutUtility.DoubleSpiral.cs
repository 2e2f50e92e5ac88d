/*
 * Builds one fixed grid of TileType values written out literally, with no input and no randomness,
 * and returns it from a private method of the partial static LayoutUtility class, so only code
 * inside that class can call it. The grid is a list of rows, each row a list of cells, and the
 * using static TileType directive lets every cell be written with a bare member name. Every call
 * allocates new lists, so a caller may change the returned grid without changing what the next
 * call returns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static TileType;

public static partial class LayoutUtility
{
    /// <summary>
    /// Returns 34 rows of 44 cells each, read as grid[row][column] with row 0 first. The method
    /// does not check that rows have equal length, so the width stays at 44 only as long as every
    /// edited row is recounted by hand. Any code that finds a cell by its position depends on the
    /// exact indices given below, so shifting one row or column moves every feature after it.
    /// </summary>
    private static List<List<TileType>> GetDoubleSpiral()
    {
        // Outside the walled block the cells follow a parity rule: odd rows are all NW, and even
        // rows alternate Fi and NW starting with Fi, so Fi sits only where both indices are even.
        // For example, row 0 column 2 is Fi, while row 1 column 2 and row 0 column 3 are NW. Rows
        // 6 through 27 hold the inner block, which is bounded above and below by runs of Wa and
        // filled mostly with Bu. Each spiral centre is a 2 by 2 block ringed by SN. EC appears at
        // row 8 column 6 and at row 24 column 36, and Co at row 16 column 21. Each of these cells
        // has No to its right and two No cells below, so a scan of the grid finds EC twice and Co
        // once.
        return new List<List<TileType>>
        {
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, Wa, SN, SN, SN, SN, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Wa, SN, EC, No, SN, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, Wa, SN, No, No, SN, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Wa, SN, SN, SN, SN, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, Wa, Wa, Wa, Wa, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Bu, Bu, Bu, Bu, Wa, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, SN, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, SN, Wa, SN, SN, SN, SN, SN, SN, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, SN, Wa, SN, Co, No, SN, Wa, SN, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, SN, Wa, SN, No, No, SN, Wa, SN, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, SN, SN, SN, SN, SN, SN, Wa, SN, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, SN, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, Wa, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Wa, Bu, Bu, Bu, Bu, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, Wa, Wa, Wa, Wa, Wa, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, SN, SN, SN, SN, Wa, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, SN, EC, No, SN, Wa, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, SN, No, No, SN, Wa, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Wa, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Bu, Wa, Bu, Bu, Bu, Bu, SN, SN, SN, SN, Wa, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, Wa, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW},
            new List<TileType>{Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW, Fi, NW},
            new List<TileType>{NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW, NW}
        };
    }

}
