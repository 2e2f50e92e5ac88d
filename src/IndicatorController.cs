/*
 * Rotates this object every frame so its local up axis points from its own position toward Target.
 * It also keeps Axis active. A separate check reports whether Target lies inside the main camera's
 * view.
 */
using UnityEngine;

public class IndicatorController : MonoBehaviour {

    public GameObject Button;
    public GameObject Arrow;
    public GameObject Target;
    public GameObject Axis;

    private Camera _main;
    private void Start()
    {
        _main = Camera.main;
    }
    public void Update()
    {
       Axis.SetActiveWithCheck(true);
        Vector3 dir = Target.transform.position - transform.position;
        dir.Normalize();
        // Atan2 gives the angle measured from the +x axis. Subtracting 90 turns the up axis to
        // face along dir. For a target straight to the right, dir is (1,0), the angle is 0 and the
        // rotation is -90.
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, angle - 90);
    }

    private bool IsTargetOnScreen()
    {
        var position = _main.WorldToViewportPoint(Target.transform.position);
        // Viewport coordinates run from 0 to 1 across the camera view. The strict comparisons
        // treat a target exactly on an edge as off screen.
        if (position.x > 0 && position.x < 1 && position.y >0 && position.y < 1)
        {
            return true;
        }
        return false;
    }
}
