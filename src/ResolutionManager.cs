using UnityEngine;

/// <summary>
/// Scales the canvases from the screen against the game's design size of 960 x 640.
/// </summary>
public class ResolutionManager : Singleton<ResolutionManager>
{
    private const float DESIGN_WIDTH = 960f;
    private const float DESIGN_HEIGHT = 640f;

    protected ResolutionManager() { }

    /// <summary>
    /// The scale that fits the design size on the screen.
    /// </summary>
    public float PhysicsScale
    {
        get
        {
            return Mathf.Min(Screen.width / DESIGN_WIDTH, Screen.height / DESIGN_HEIGHT);
        }
    }
}
