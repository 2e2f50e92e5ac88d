// Stands in for UnityEngine.LayerMask: a bit mask of layers, and the layer names of the project's
// layer table (Resources/Layers.json beside the assemblies: layer number -> name).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static Dictionary<string, int> _layers;

        private int _mask;

        public int value
        {
            get { return _mask; }
            set { _mask = value; }
        }

        /// <summary>
        /// The layer number of a name in the layer table, or -1 when there is no such layer.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            int layer;
            if (layerName != null && Layers.TryGetValue(layerName, out layer))
            {
                return layer;
            }
            return -1;
        }

        /// <summary>
        /// The mask of the named layers; names not in the table add nothing.
        /// </summary>
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }

        private static Dictionary<string, int> Layers
        {
            get
            {
                if (_layers == null)
                {
                    var layers = new Dictionary<string, int>();
                    string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Layers.json");
                    if (File.Exists(path))
                    {
                        var table = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
                        foreach (var entry in table)
                        {
                            layers[entry.Value] = int.Parse(entry.Key);
                        }
                    }
                    _layers = layers;
                }
                return _layers;
            }
        }
    }
}
