/*
 * Gives each tile of the board a flat index, finds four-neighbour A* routes between tiles and
 * caches them as world positions. GenerateMap must run first: GetOrCreatePath and TestPath return
 * false for any tile it did not index. GetOrCreatePath keys its cache on both tiles' indices and
 * the enemy type, and stores failed searches as empty arrays. Setting IsDirty to true empties that
 * cache, so the next request searches again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finds the routes enemies take over the board: ground enemies over walkable tiles, air enemies over flyable ones.
/// Paths are the tiles' world positions, cached per start, end and type until the board changes.
/// </summary>
public static class AStarPathFinder
{
    private static Tile[,] _tiles;
    private static Dictionary<Tile, int> _indices = new Dictionary<Tile, int>();
    private static Dictionary<long, Vector2[]> _paths = new Dictionary<long, Vector2[]>();
    private static bool _isDirty;

    /// <summary>
    /// Set when the board changes (a tower built or removed): the cached paths are dropped and enemies re-path on their next move.
    /// </summary>
    public static bool IsDirty
    {
        get { return _isDirty; }
        set
        {
            _isDirty = value;
            // Only a true value clears the cache; setting false keeps the cached paths.
            if (value)
            {
                _paths.Clear();
            }
        }
    }

    public static void GenerateMap(Grid grid)
    {
        _tiles = grid.Layout.Tiles;
        _indices.Clear();
        _paths.Clear();
        _isDirty = false;

        for (int x = 0; x < grid.Width; x++)
        {
            for (int y = 0; y < grid.Height; y++)
            {
                // FindPath turns the index back into coordinates with % and /. For example, with a
                // width of 10, tile (3, 2) gets index 23.
                _indices[_tiles[x, y]] = x + y * grid.Width;
            }
        }
    }

    public static bool GetOrCreatePath(Tile start, Tile end, GameEnums.EnemyType type, out Vector2[] path)
    {
        path = new Vector2[0];

        if (start == null || end == null || !_indices.ContainsKey(start) || !_indices.ContainsKey(end))
        {
            return false;
        }

        // The key is distinct for every start, end and type while the type's value stays within 0
        // to 2. For example, with 100 tiles, start 12, end 40 and type value 1, the key is (12 *
        // 100 + 40) * 3 + 1 = 3721.
        long key = ((long)_indices[start] * _indices.Count + _indices[end]) * 3 + (int)type;

        if (_paths.TryGetValue(key, out path))
        {
            // A cached empty array means an earlier search failed, so the call returns false
            // without searching again.
            return path.Length > 0;
        }

        List<Tile> tiles = FindPath(start, end, type);
        var points = new List<Vector2>();

        if (tiles != null)
        {
            for (int i = 0; i < tiles.Count; i++)
            {
                // Tiles without a transform are skipped, so the path can be shorter than the tile
                // route.
                if (tiles[i].TileTransform != null)
                {
                    points.Add(tiles[i].TileTransform.position);
                }
            }
        }

        path = points.ToArray();
        _paths[key] = path;

        return path.Length > 0;
    }

    public static bool TestPath(Tile start, Tile end)
    {
        // Checks only for a ground route, and neither reads nor fills the cache.
        return start != null && end != null && _indices.ContainsKey(start) && _indices.ContainsKey(end)
            && FindPath(start, end, GameEnums.EnemyType.Ground) != null;
    }

    private static bool Passable(Tile tile, GameEnums.EnemyType type)
    {
        return type == GameEnums.EnemyType.Air ? tile.Flyable : tile.Walkable;
    }

    /// <summary>
    /// A* over the four neighbours of each tile; the start tile may itself be blocked (an enemy standing by a wall).
    /// </summary>
    private static List<Tile> FindPath(Tile start, Tile end, GameEnums.EnemyType type)
    {
        // Only the end tile is checked for passability. The start is never tested, and its
        // neighbours are checked as they are reached.
        if (!Passable(end, type))
        {
            return null;
        }

        int width = _tiles.GetLength(0);
        int height = _tiles.GetLength(1);
        int startIndex = _indices[start];
        int endIndex = _indices[end];
        int endX = endIndex % width;
        int endY = endIndex / width;

        var cost = new Dictionary<int, int>();
        var cameFrom = new Dictionary<int, int>();
        var closed = new HashSet<int>();
        var open = new List<int>();
        var score = new Dictionary<int, int>();

        cost[startIndex] = 0;
        // The score is the estimate: steps taken plus Manhattan distance to the end.
        score[startIndex] = Mathf.Abs(startIndex % width - endX) + Mathf.Abs(startIndex / width - endY);
        open.Add(startIndex);

        while (open.Count > 0)
        {
            // Picks the open node with the lowest score by a linear scan. On ties, the earliest
            // node in the list wins.
            int best = 0;
            for (int i = 1; i < open.Count; i++)
            {
                if (score[open[i]] < score[open[best]])
                {
                    best = i;
                }
            }

            int current = open[best];
            open.RemoveAt(best);

            if (current == endIndex)
            {
                var result = new List<Tile>();
                while (true)
                {
                    result.Add(_tiles[current % width, current / width]);
                    // The start has no cameFrom entry, so the walk back stops there and the start
                    // is included in the result.
                    if (!cameFrom.TryGetValue(current, out current))
                    {
                        break;
                    }
                }
                result.Reverse();
                return result;
            }

            if (!closed.Add(current))
            {
                continue;
            }

            int x = current % width;
            int y = current / width;

            for (int n = 0; n < 4; n++)
            {
                // n from 0 to 3 steps to +x, -x, +y and -y in turn.
                int nx = x + (n == 0 ? 1 : n == 1 ? -1 : 0);
                int ny = y + (n == 2 ? 1 : n == 3 ? -1 : 0);

                if (nx < 0 || ny < 0 || nx >= width || ny >= height)
                {
                    continue;
                }

                int next = nx + ny * width;
                if (closed.Contains(next) || !Passable(_tiles[nx, ny], type))
                {
                    continue;
                }

                // Every step costs 1, so the path found has the fewest steps.
                int nextCost = cost[current] + 1;
                int known;
                if (!cost.TryGetValue(next, out known) || nextCost < known)
                {
                    cost[next] = nextCost;
                    cameFrom[next] = current;
                    score[next] = nextCost + Mathf.Abs(nx - endX) + Mathf.Abs(ny - endY);
                    // A node already in the list keeps its place, and its lowered score is picked
                    // up by the next scan.
                    if (!open.Contains(next))
                    {
                        open.Add(next);
                    }
                }
            }
        }

        // The open list ran out without reaching the end, so there is no route.
        return null;
    }
}
