/*
 * Draws the ground and air routes between each entrance and each of its cores in CoreMap as marker
 * objects under one parent named EnemyPaths, with a link object at the midpoint of each segment.
 * Toggle or Show creates the markers, and Hide destroys the parent along with its children. Update
 * rebuilds the markers while they are shown and the path finder reports a change.
 */
using UnityEngine;

public class EnemyPathDisplayController : MonoBehaviour {
  public GameObject NodeLink, GroundNode, AirNode;

  private GameObject _parent;

  public void ShowPaths(bool force = false) {
    if (force || _parent == null) {
      _parent = new GameObject();
      _parent.name = "EnemyPaths";

      Vector2[] path;

      // Display the path for the given entrance and core
      foreach (var mapping in Singleton<EnemyManager>.Instance.CoreMap) {
        for (int i = 0; i < mapping.Value.Count; i++) {
          // Show ground nodes
          AStarPathFinder.GetOrCreatePath(mapping.Key, mapping.Value[i], GameEnums.EnemyType.Ground, out path);
          for (int j = 0; j < path.Length; j++) {
            Instantiate(GroundNode, path[j], Quaternion.identity, _parent.transform);
            if (j < path.Length - 1) {
              var source = path[j];
              var destination = path[j + 1];

              var direction = destination - source;
              direction.Normalize();
              // Atan2 gives the segment's angle from the positive x axis, so a segment pointing
              // straight up, direction (0, 1), rotates the link 90 degrees.
              var horzAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

              Instantiate(NodeLink, (source + destination) * 0.5f, Quaternion.Euler(0, 0, horzAngle), _parent.transform);
            }
          }

          // Show air nodes
          AStarPathFinder.GetOrCreatePath(mapping.Key, mapping.Value[i], GameEnums.EnemyType.Air, out path);
          for (int j = 0; j < path.Length; j++) {
            Instantiate(AirNode, path[j], Quaternion.identity, _parent.transform);
            if (j < path.Length - 1) {
              var source = path[j];
              var destination = path[j + 1];

              var direction = destination - source;
              direction.Normalize();
              var horzAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

              Instantiate(NodeLink, (source + destination) * 0.5f, Quaternion.Euler(0, 0, horzAngle), _parent.transform);
            }
          }
        }
      }
    }
  }

  private void Update() {
    if (AStarPathFinder.IsDirty && _parent != null) {
      HidePaths();
      // Destroy is deferred to the end of the frame, so _parent still compares non-null here;
      // force makes ShowPaths build the new set anyway.
      ShowPaths(true);
    }
  }

  public void HidePaths() {
    Destroy(_parent);
  }

  public void TogglePaths() {
    if (_parent == null) {
      ShowPaths(false);
    } else {
      HidePaths();
    }
  }
}
