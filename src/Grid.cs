/// <summary>
/// Wraps a Layout's tile array, optionally with three colors, and answers spatial queries over it.
/// FindTile maps a world position to a tile measured from tile [0,0], and FindTowers scans every
/// tile for towers within a radius. The color flags are true only when the four-color constructor
/// was used.
/// </summary>
public class Grid
{
    public Layout Layout { get; private set; }

    /// <summary>
    /// Dimension 0 is the x index and dimension 1 the y index, matching how FindTile and FindTowers
    /// index Tiles.
    /// </summary>
    public int Width => Layout.Tiles.GetLength(0);

    public int Height => Layout.Tiles.GetLength(1);

    public bool Color1Set { get; private set; }
    public bool Color2Set { get; private set; }
    public bool Color3Set { get; private set; }

    public UnityEngine.Color Color1 { get; private set; }
    public UnityEngine.Color Color2 { get; private set; }
    public UnityEngine.Color Color3 { get; private set; }

    public Grid(Layout layout)
    {
        Layout = layout;
    }

    public Grid(Layout layout, UnityEngine.Color color1, UnityEngine.Color color2, UnityEngine.Color color3)
    {
        Layout = layout;

        this.Color1 = color1;
        this.Color2 = color2;
        this.Color3 = color3;

        this.Color1Set = true;
        this.Color2Set = true;
        this.Color3Set = true;
    }

    public Tile FindTile(UnityEngine.Vector2 position)
    {
        float gridX = Layout.Tiles[0, 0].TileTransform.position.x;
        float gridY = Layout.Tiles[0, 0].TileTransform.position.y;

        // The distance from tile [0,0] along each axis is divided by 44 and rounded up, so 100
        // units gives ceil(2.27) = 3. Abs makes positions on either side of that tile map to the
        // same index.
        int indexX = UnityEngine.Mathf.CeilToInt(UnityEngine.Mathf.Abs(gridX - position.x) / 44f);
        int indexY = UnityEngine.Mathf.CeilToInt(UnityEngine.Mathf.Abs(gridY - position.y) / 44f);

        // Only the upper end is clamped, to the last index, because Abs already keeps both indices
        // at 0 or above.
        if (indexX >= Layout.Tiles.GetLength(0))
            indexX = Layout.Tiles.GetLength(0) - 1;
        if (indexY >= Layout.Tiles.GetLength(1))
            indexY = Layout.Tiles.GetLength(1) - 1;

        return Layout.Tiles[indexX, indexY];
    }

    public System.Collections.Generic.List<TowerBase> FindTowers(UnityEngine.Vector2 point, float radius)
    {
        System.Collections.Generic.List<TowerBase> nearbyTowers = new System.Collections.Generic.List<TowerBase>();

        Tile[,] tiles = Layout.Tiles;
        int width = tiles.GetLength(0);
        int height = tiles.GetLength(1);

        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                Tile tile = tiles[x, y];

                if (!tile.HasTower) continue;

                // The test is two-dimensional, since the tower's position drops its z value. It is
                // also strict, so a tower exactly at the radius is left out, and no matches give
                // an empty list.
                if (UnityEngine.Vector2.Distance(point, tile.Tower.transform.position) < radius)
                    nearbyTowers.Add(tile.Tower);
            }
        }

        return nearbyTowers;
    }
}
