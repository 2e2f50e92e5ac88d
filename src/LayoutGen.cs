/*
 * Builds a Height-by-Width grid of TileType from every SpriteRenderer under Root, placing each one
 * by its offset from TopLeft, and writes the grid into Output as one list-initializer text line
 * per row. Generate needs Root, TopLeft, Width and Height set first, and GetTileType supplies each
 * sprite's type and the offset added before truncation.
 */
using System.Collections.Generic;
using UnityEngine;
/*
 * LayoutGen
 * 
 * A simple script to allow easily creating level layouts.
 */

public class LayoutGen : MonoBehaviour
{
    public GameObject Root;
    public GameObject TopLeft;
    public int Width;
    public int Height;
    private string Output;

    public void Generate()
    {
        // Output is reset so repeated calls don't append to an earlier result.
        Output = string.Empty;
        List<List<TileType>> data = new List<List<TileType>>(Height);

        for (int i = 0; i < Height; i++)
        {
            List<TileType> row = new List<TileType>(Width);
            for (int j = 0; j < Width; j++)
            {
                // Cells that no sprite lands on keep No.
                row.Add(TileType.No);
            }
            data.Add(row);
        }

        SpriteRenderer[] tiles = Root.GetComponentsInChildren<SpriteRenderer>();

        for (int i = 0; i < tiles.Length; i++)
        {
            int x = 0, y = 0;
            float offset = 0;
            TileType tileType = GetTileType(tiles[i], out offset);

            float xDiff = tiles[i].transform.position.x - TopLeft.transform.position.x;
            float yDiff = tiles[i].transform.position.y - TopLeft.transform.position.y;

            if (xDiff != 0)
                x = (int)Mathf.Abs(xDiff / 44 + offset);

            if (yDiff != 0)
                y = (int)Mathf.Abs(yDiff / 44 - offset);

            try
            {
                // Cells outside the grid throw and are skipped by the empty catch, and a later
                // sprite on the same cell overwrites an earlier one.
                data[y][x] = tileType;
            }
            catch { }
        }

        for (int i = 0; i < data.Count; i++)
        {
            Output += "new List<TileType>(){ ";

            for (int j = 0; j < data[0].Count; j++)
            {
                Output += "TileType." + data[i][j].ToString() + ",";
            }

            Output += " },\r\n";
        }
    }

    private TileType GetTileType(SpriteRenderer renderer, out float offset)
    {
        // Filler and large no-build tiles use 0, and every other name, unknown ones included, uses
        // 1.
        offset = 1;

        if (renderer.name == "WallTile")
            return TileType.Wa;

        if (renderer.name == "FillerTile")
        {
            offset = 0;
            return TileType.Fi;
        }

        if (renderer.name == "BuildableTile")
            return TileType.Bu;

        if (renderer.name == "SmallNoBuildTile")
            return TileType.SN;

        if (renderer.name == "LargeNoBuildTile")
        {
            offset = 0;
            return TileType.LN;
        }

        return TileType.No;
    }
}
