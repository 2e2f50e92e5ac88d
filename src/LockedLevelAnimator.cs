/*
 * Holds only an ObjectToScale reference set in the Inspector and defines no behaviour.
 */
using UnityEngine;

public class LockedLevelAnimator : MonoBehaviour {

	public GameObject ObjectToScale;
}
