/*
 * Builds a preview of a layout's tile grid out of sprite objects, placed under a fresh parent
 * object that stays inactive while it is built. Generate starts a coroutine that lays out one row
 * per frame, so large grids don't stall a single frame. When the rows are done, the parent is
 * attached under this object at a tenth of the scale and shown. Starting a new generation stops one
 * still running and destroys the previous parent first, and Clear and OnDisable stop generation and
 * destroy it too.
 */
using UnityEngine;
using System.Collections;

public class PreviewGenerator : MonoBehaviour
{
    private GameObject _parent;
    /// <summary>
    /// Tile spacing in world units before the parent's 0.1 scaling; sprites are scaled by this over
    /// 44, so 44 leaves them at scale 1.
    /// </summary>
    public float _tileDimensions = 44;

    public void Generate(Layouts layout, Color color1, Color color2, Color color3)
    {
        // A generation still running would go on adding its rows to the new parent.
        StopAllCoroutines();
        StartCoroutine(GenerateImage(layout, color1, color2, color3));
    }

    IEnumerator GenerateImage(Layouts layout, Color color1, Color color2, Color color3)
    {
        if (_parent != null)
        {
            // DestroyImmediate removes the old preview at once, so it never sits beside the new
            // one for a frame.
            DestroyImmediate(_parent);
        }

        Layout theLayout = LayoutUtility.GetLayout(layout);

        int width = theLayout.Tiles.GetLength(0);
        int height = theLayout.Tiles.GetLength(1);

        float middle_Width = 0;
        float middle_Height = 0;

        Vector3 scale = new Vector3(_tileDimensions / 44, _tileDimensions / 44, 1f);

        int finalHeight = height;
        int startHeight = 0;
        int heightMod = 0;

        // Grids taller than 24 rows are cropped to a centred band. For a height of 30, startHeight
        // is 3, and since 30/2 = 15 is odd, heightMod drops one row, so rows 3 to 25 are drawn.
        // For a height of 28, startHeight is 2 and all 24 rows are drawn.
        if (height > 24)
        {
            startHeight = (height - 24) / 2;
            finalHeight = 24;

            if (height / 2 % 2 != 0)
            {
                heightMod = -1;
            }
        }

        int finalWidth = width;
        int startWidth = 0;
        int widthMod = 0;

        // Width is cropped the same way to 36 columns. For a width of 42, startWidth is 3 and 21
        // is odd, so 35 columns are drawn. For a width of 40, startWidth is 2 and 36 columns are
        // drawn.
        if ((width > 36))
        {
            startWidth = (width - 36) / 2;
            finalWidth = 36;

            if ((width / 2 % 2) != 0)
            {
                widthMod = -1;
            }
        }

        _parent = new GameObject("(Generated)Grid Preview " + layout.ToString());
        _parent.SetActiveWithCheck(false);

        // Integer halves centre the grid on the origin, with x growing right and y growing down.
        // With 36 columns, 24 rows and a spacing of 44, the first cell sits at (-748, 484).
        Vector3 startPoint = new Vector3((middle_Width - ((finalWidth / 2 - 1) * _tileDimensions)),
                                         (middle_Height + ((finalHeight / 2 - 1) * _tileDimensions)), 0);

        for (int y = 0; y < finalHeight + heightMod; y++)
        {
            // Yields before each row, including the first, so the first tiles appear a frame after
            // Generate.
            yield return null;


            for (int x = 0; x < (finalWidth + widthMod); x++)
            {
                Vector3 location = new Vector3(startPoint.x + x * _tileDimensions, startPoint.y - y * _tileDimensions, 0);

                // Offsets the point half a tile left and half a tile up, so the small sprites sit
                // on the corner between cells rather than on a cell centre.
                Vector3 halfLocaiton = new Vector3(startPoint.x + ((x * _tileDimensions) - (_tileDimensions / 2)), startPoint.y - ((y * _tileDimensions) - (_tileDimensions / 2)), 0);

                Tile tile = theLayout.Tiles[x + startWidth, y + startHeight];
                // Location is given relative to the cropped region, not the layout's own indices.
                tile.Location = new MelnoRo.Utilities.Point(x, y);

                GameObject tileObject = null;

                switch (theLayout.Tiles[x + startWidth, y + startHeight].Type)
                {
                    case TileType.Fi:
                        tileObject = Instantiate(GameResources.TileResources.GetResource(TileType.LargeUITile));
                        tileObject.transform.position = location;
                        tileObject.transform.localScale = scale;
                        // Assigning the parent keeps the world position just set; the later
                        // rescale of _parent then shrinks all tiles together.
                        tileObject.transform.parent = _parent.transform;

                        tileObject.GetComponent<SpriteRenderer>().color = color3;
                        break;
                    case TileType.Wa:
                        tileObject = Instantiate(GameResources.TileResources.GetResource(TileType.SmallUITile));
                        tileObject.transform.position = halfLocaiton;
                        tileObject.transform.localScale = scale;
                        tileObject.transform.parent = _parent.transform;

                        tileObject.GetComponent<SpriteRenderer>().color = color2;
                        break;
                    case TileType.Bu:
                        tileObject = Instantiate(GameResources.TileResources.GetResource(TileType.SmallUITile));
                        tileObject.transform.position = halfLocaiton;
                        tileObject.transform.localScale = scale;
                        tileObject.transform.parent = _parent.transform;

                        tileObject.GetComponent<SpriteRenderer>().color = color1;
                        break;
                    case TileType.SN:
                        tileObject = Instantiate(GameResources.TileResources.GetResource(TileType.SmallUITile));
                        tileObject.transform.position = halfLocaiton;
                        tileObject.transform.localScale = scale;
                        tileObject.transform.parent = _parent.transform;

                        tileObject.GetComponent<SpriteRenderer>().color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f);
                        break;
                    case TileType.LN:
                        tileObject = Instantiate(GameResources.TileResources.GetResource(TileType.LargeUITile));
                        tileObject.transform.position = location;
                        tileObject.transform.localScale = scale;
                        tileObject.transform.parent = _parent.transform;

                        tileObject.GetComponent<SpriteRenderer>().color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f);
                        break;
                    case TileType.Co:
                        tileObject = Instantiate(GameResources.TileResources.GetResource(TileType.LargeUITile));
                        tileObject.transform.position = location;
                        tileObject.transform.localScale = scale;
                        tileObject.transform.parent = _parent.transform;

                        tileObject.GetComponent<SpriteRenderer>().color = Color.cyan;
                        break;
                    case TileType.EC:
                        tileObject = Instantiate(GameResources.TileResources.GetResource(TileType.LargeUITile));
                        tileObject.transform.position = location;
                        tileObject.transform.localScale = scale;
                        tileObject.transform.parent = _parent.transform;

                        tileObject.GetComponent<SpriteRenderer>().color = Color.red;
                        break;
                    case TileType.NW:
                    case TileType.No:
                        break;
                }

                // NW and No tiles create nothing, so their TileTransform is left untouched.
                if (tileObject != null)
                {
                    tile.TileTransform = tileObject.transform;
                }
            }
        }

        _parent.transform.parent = transform;
        _parent.transform.localPosition = Vector3.zero;
        _parent.transform.localScale = new Vector3(.1f, .1f, 1);
        _parent.transform.localRotation = Quaternion.identity;

        _parent.SetActiveWithCheck(true);
    }

    public void Clear()
    {
        if (_parent != null)
        {
            // Stops a generation in progress, which would otherwise go on adding tiles to a
            // destroyed parent.
            StopAllCoroutines();
            Destroy(_parent);
        }
    }

    void OnDisable()
    {
        Clear();
    }
}
