/*
 * Builds the on-screen board for a Grid by creating one object per cell, placing it on a 44-unit
 * lattice, parenting it under a single root and tinting it with the grid's optional colours.
 * Generate walks every cell, stamps each Tile with its (x, y) Location and stores the created
 * object's transform back on that Tile, linking level data to its visual. The root held in _parent
 * is the shared state: Generate replaces any earlier root, and Destroy removes it along with every
 * tile beneath it.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using MelnoRo.Utilities;

/// <summary>
/// Generates the grid for a level including adding Tiles and backgrounds.
/// </summary>
public class GridGenerator
{
    /// <summary>
    /// Root for all generated tiles, so one destroy call clears the whole board.
    /// </summary>
    GameObject _parent;

    /// <summary>
    /// Distance between neighbouring cells, used for both axes.
    /// </summary>
    float _tileDimensions = 44f;


    public void Generate(Grid grid)
    {
        //Normalizes the screen width for this game
        Camera.main.orthographicSize = 320;

        //Destroy the grid if it already exists
        if (_parent != null)
        {
            // Unity's Destroy takes effect at the end of the frame, so the old board may still be
            // visible while the new root is built.
            GameObject.Destroy(_parent);
        }

        _parent = new GameObject("(Generated)Grid");
        // The board survives scene loads and lives until Destroy or the next Generate.
        GameObject.DontDestroyOnLoad(_parent);
        // tileCenter is the position of cell (0, 0); with integer division, Width 8 gives (4 - 1)
        // * 44 = 132, so x = 348, and Height 6 gives y = 320 + 88 = 408. Width 7 also gives 3, so
        // odd widths land at the same x as the next even width.
        float screenCenterX = 480;
        float screenCenterY = 320;

        //Special case, based on width of the grid
        Vector3 tileCenter = new Vector3(screenCenterX - ((grid.Width / 2) - 1) * _tileDimensions,
            screenCenterY + ((grid.Height / 2) - 1) * _tileDimensions,
            0);

        // Rows run top to bottom: each step in y lowers the tile by 44, and each step in x moves
        // it right by 44.
        for (int y = 0; y < grid.Height; y++)
        {
            for (int x = 0; x < grid.Width; x++)
            {
                Vector3 position = new Vector3(tileCenter.x + x * _tileDimensions,
                    tileCenter.y - y * _tileDimensions,
                    0);

                // Works out to position shifted 22 left and 22 up, the cell's top-left corner;
                // walls, Bu, SN and No tiles use it, the others use the centre.
                Vector3 spriteCenter = new Vector3(tileCenter.x + (x * _tileDimensions - _tileDimensions / 2),
                    tileCenter.y - (y * _tileDimensions - _tileDimensions / 2),
                    0);

                Tile tile = grid.Layout.Tiles[x, y];
                // Location is set for every cell, including NW cells that get no object.
                tile.Location = new Point(x, y);
                GameObject tileToGenerate = null;

                switch (grid.Layout.Tiles[x, y].Type)
                {
                    case TileType.Fi:
                        tileToGenerate = GameObject.Instantiate(GameResources.TileResources.GetResource(TileType.Fi));
                        tileToGenerate.transform.position = position;
                        tileToGenerate.transform.parent = _parent.transform;
                        // A colour is applied only when its flag is set; otherwise the prefab
                        // keeps its own colour.
                        if (grid.Color3Set)
                        {
                            tileToGenerate.GetComponent<SpriteRenderer>().color = grid.Color3;
                        }
                        break;
                    case TileType.Wa:
                        tileToGenerate = GameObject.Instantiate(GameResources.TileResources.GetResource(TileType.Wa));
                        tileToGenerate.transform.position = spriteCenter;
                        tileToGenerate.transform.parent = _parent.transform;
                        if (grid.Color2Set)
                        {
                            tileToGenerate.GetComponent<SpriteRenderer>().color = grid.Color2;
                        }
                        break;
                    case TileType.Bu:
                        tileToGenerate = GameObject.Instantiate(GameResources.TileResources.GetResource(TileType.Bu));
                        tileToGenerate.transform.position = spriteCenter;
                        tileToGenerate.transform.parent = _parent.transform;
                        if (grid.Color1Set)
                        {
                            tileToGenerate.GetComponent<SpriteRenderer>().color = grid.Color1;
                        }
                        break;
                    case TileType.SN:
                        tileToGenerate = GameObject.Instantiate(GameResources.TileResources.GetResource(TileType.SN));
                        tileToGenerate.transform.position = spriteCenter;
                        tileToGenerate.transform.parent = _parent.transform;
                        break;
                    case TileType.LN:
                        tileToGenerate = GameObject.Instantiate(GameResources.TileResources.GetResource(TileType.LN));
                        tileToGenerate.transform.position = position;
                        tileToGenerate.transform.parent = _parent.transform;
                        break;
                    case TileType.Co:
                        //Load ground and add the coin to it
                        tileToGenerate = GameObject.Instantiate(GameResources.TileResources.GetResource(TileType.LN));
                        tileToGenerate.transform.position = position;
                        tileToGenerate.transform.parent = _parent.transform;

                        GameObject coin = GameObject.Instantiate(GameResources.TileResources.GetResource(TileType.Co));
                        coin.transform.parent = tileToGenerate.transform;
                        coin.transform.localPosition = Vector2.zero;
                        break;
                    case TileType.EC:
                        //Load ground and add the empty coin to it
                        tileToGenerate = GameObject.Instantiate(GameResources.TileResources.GetResource(TileType.LN));
                        tileToGenerate.transform.position = position;
                        tileToGenerate.transform.parent = _parent.transform;

                        GameObject emptyCoin = GameObject.Instantiate(GameResources.TileResources.GetResource(TileType.EC));
                        emptyCoin.transform.parent = tileToGenerate.transform;
                        emptyCoin.transform.localPosition = Vector2.zero;
                        break;
                    case TileType.No:
                        //Empty Tile, only used for background
                        tileToGenerate = new GameObject();
                        tileToGenerate.transform.position = spriteCenter;
                        tileToGenerate.transform.parent = _parent.transform;
                        break;
                    case TileType.NW:
                        break;
                    default:
                        break;
                }

                // NW and unlisted types create nothing, so their TileTransform is left as it was.
                if (tileToGenerate != null)
                {
                    tile.TileTransform = tileToGenerate.transform;
                }
            }
        }
    }

    public void Destroy()
    {
        // Unity's overloaded null check then treats _parent as null, so Generate simply builds a
        // fresh root.
        GameObject.Destroy(_parent);
    }
}
