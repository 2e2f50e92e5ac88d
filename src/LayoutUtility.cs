using System.Collections.Generic;
using UnityEngine;

public static partial class LayoutUtility
{
    public static Layout GetLayout(Layouts layout)
    {
        switch (layout)
        {
            case Layouts.Corner_Original:
                return ConvertToLayout(layout, GetCornersOriginal());
            case Layouts.Corner_Square:
                return ConvertToLayout(layout, GetCornersSquare());
            case Layouts.Corner_Narrow:
                return ConvertToLayout(layout, GetCornersNarrow());
            case Layouts.Mid_Center:
                return ConvertToLayout(layout, GetMidCenter());
            case Layouts.Mid_Narrow:
                return ConvertToLayout(layout, GetMidNarrow());
            case Layouts.Dual_Corners:
                return ConvertToLayout(layout, GetDualCorners());
            case Layouts.Dual_Corners_Reverse:
                return ConvertToLayout(layout, GetDualCornersReverse());
            case Layouts.Dual_Lanes:
                return ConvertToLayout(layout, GetDualLanes());
            case Layouts.SingleSpiral:
                return ConvertToLayout(layout, GetSingleSpiral());
            case Layouts.DoubleSpiral:
                return ConvertToLayout(layout, GetDoubleSpiral());
            case Layouts.SpiralWalk:
                return ConvertToLayout(layout, GetSpiralWalk());
            case Layouts.Wavy:
                return ConvertToLayout(layout, GetWavy());
            default:
                return null;
        }
    }

    private static Layout ConvertToLayout(Layouts type, List<List<TileType>> tilesRaw)
    {
        var tiles = new Tile[tilesRaw[0].Count, tilesRaw.Count];

        for (int x = 0; x < tilesRaw[0].Count; x++)
            for (int y = 0; y < tilesRaw.Count; y++)
                tiles[x, y] = new Tile(tilesRaw[y][x]);

        return new Layout(type, tiles);
    }

    private static List<List<TileType>> GetCornersOriginal()
    {
        return new List<List<TileType>>() {
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.Wa,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.SN,TileType.Co,TileType.No,TileType.SN,TileType.Wa,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Wa,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Wa,TileType.No,TileType.No,TileType.SN,TileType.Wa,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.Wa,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Wa,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Wa,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.Wa,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Wa,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Wa,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.Wa,TileType.SN,TileType.EC,TileType.No,TileType.Wa,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Wa,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Wa,TileType.SN,TileType.No,TileType.No,TileType.SN,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Bu,TileType.Wa,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.Wa,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW },
            new List<TileType>() { TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW,TileType.Fi,TileType.NW },
            new List<TileType>() { TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW,TileType.NW }
        };
    }
}
