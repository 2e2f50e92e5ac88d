/*
 * Moves an object along a ground path from its starting tile to the tile at Target, at Speed units
 * per second. It destroys the object when no path exists or when the object reaches the last
 * waypoint.
 */
using UnityEngine;

public class EnemyPathController : MonoBehaviour {
  public Vector2 Target;
  public float Speed = 5f;
  public Vector2[] Path = new Vector2[] { };

  private int _index;

  // Use this for initialization
  private void Start() {
    if (!AStarPathFinder.GetOrCreatePath(Singleton<GDGameManager>.Instance.CurrentGrid.FindTile(transform.position), Singleton<GDGameManager>.Instance.CurrentGrid.FindTile(Target), GameEnums.EnemyType.Ground, out Path)) {
      Destroy(gameObject);
    }
  }

  // Update is called once per frame
  private void Update() {
    if (Path != null && Path.Length > 0) {
      var distance = Vector2.Distance(transform.position, Path[_index]);
      var movement = Speed * Time.deltaTime;
      if (movement < distance) {
        var velocity = (Path[_index] - (Vector2)transform.position).normalized * Speed;
        transform.position += (Vector3)velocity * Time.deltaTime;
      } else {
        // When this frame's step overshoots the waypoint, the leftover carries on. With Speed 5
        // and a 0.1 s frame the step is 0.5, so 0.2 of it reaches the waypoint and the remaining
        // 0.3 moves toward the next one.
        movement -= distance;
        while (movement >= 0) {
          transform.position = Path[_index];

          if (_index == Path.Length - 1) {
            Destroy(gameObject);
            break;
          } else {
            _index++;

            if (distance == 0) {
              break;
            }

            distance = Vector2.Distance(transform.position, Path[_index]);
            if (movement >= distance) {
              movement -= distance;
            } else {
              transform.position += (Vector3)((Path[_index] - (Vector2)transform.position).normalized * movement);
              break;
            }
          }
        }
      }
    } else {
      Destroy(gameObject);
    }
  }
}
