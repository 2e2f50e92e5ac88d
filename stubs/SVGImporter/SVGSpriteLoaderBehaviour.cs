// Stand-in for the SVG importer plug-in's SVGSpriteLoaderBehaviour: Preload asks for its sprite again, which is a renderer's part, so it does nothing here.
using UnityEngine;

public class SVGSpriteLoaderBehaviour : MonoBehaviour
{
    public void Preload()
    {
    }
}
