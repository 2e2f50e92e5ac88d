/// <summary>
/// Pairs a Layouts value with the tile array it describes.
/// </summary>
public class Layout
{
    public Layouts Type { get; private set; }

    public Tile[,] Tiles { get; private set; }

    public Layout(Layouts type, Tile[,] tiles)
    {
        Type = type;
        Tiles = tiles;
    }
}
