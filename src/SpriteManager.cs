/*
 * A single shared cache of sprites keyed by string. This class itself never adds or removes
 * entries.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SpriteManager
{
    public static Dictionary<string, Sprite> SpriteCache = new Dictionary<string, Sprite>();
}
