/// <summary>
/// Layout cell types: Fi filler, NW non-walkable gap, Wa wall, Bu buildable, SN/LN small and large
/// nodes, Co player core, EC enemy core, No empty background; the UI tiles are used by previews.
/// </summary>
public enum TileType
{
    No,
    NW,
    Fi,
    Wa,
    Bu,
    SN,
    LN,
    Co,
    EC,
    SmallUITile,
    LargeUITile
}
