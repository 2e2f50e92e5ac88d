/*
 * Describes one grid cell by its location, type and optional tower, and decides whether the cell
 * is walkable or flyable. Equality and hashing use only Location, so a HashSet treats tiles at the
 * same position as one entry.
 */
using System;
using UnityEngine;
using MelnoRo.Utilities;

public class Tile : IEquatable<Tile>
{
    public Tile(TileType type)
    {
        WalkableOverride = true;
        Type = type;
    }

    public Point Location { get; set; }
    public Transform TileTransform { get; set; }
    public TileType Type { get; set; }
    
    public bool HasTower
    {
        get
        {
            return Tower != null;
        }
    }
    public bool WalkableOverride { get; set; }
       
    public TowerBase Tower { get; set; }
    
    /// <summary>
    /// This differs from Flyable only in that a tower blocks it; setting WalkableOverride to false
    /// blocks both.
    /// </summary>
    public bool Walkable
    {
        get
        {
            return WalkableOverride &&
                !HasTower &&
                Type != TileType.Fi &&
                Type != TileType.Wa &&
                Type != TileType.NW;
        }
    }

    public bool Flyable
    {
        get
        {
            return WalkableOverride &&
                Type != TileType.Fi &&
                Type != TileType.Wa &&
                Type != TileType.NW;
        }
    }

    /// <summary>
    /// Two tiles at the same Location are equal even when their type or tower differ.
    /// </summary>
    public bool Equals(Tile other)
    {
        return Location.Equals(other.Location);
    }

    //Hash code needed to use this class in HashSet with efficiency
    public override int GetHashCode()
    {
        return Location.GetHashCode();
    }
    
}
