/*
 * When it starts, it fills its object with 120 nebula sprites, each randomly scaled, placed,
 * rotated and tinted. The prefabs are loaded from Resources into static fields only while those
 * fields are null, so later generators reuse them. Each instance is parented to this object, so it
 * moves with it.
 */
using UnityEngine;

public class StarGenerator : MonoBehaviour {
    private static string StarPath = "Particles/Star";
    private static string StarPath2 = "Particles/Star2";
    private static string NebulaPath = "Particles/Nebula";

    private static GameObject Star;
    private static GameObject Star2;
    private static GameObject Nebula;

    private void Start() {
        if (Star == null) {
            Star = Resources.Load<GameObject>(StarPath);
        }
        if (Star2 == null) {
            Star2 = Resources.Load<GameObject>(StarPath2);
        }
        if (Nebula == null) {
            Nebula = Resources.Load<GameObject>(NebulaPath);
        }

        // Each copy's scale is multiplied by a factor between 1 and 5. It is then placed in this
        // object's local space, turned by a random angle around z and given a colour drawn from
        // fixed hue, saturation, value and alpha ranges; float Random.Range includes both ends.
        for (var x = 0; x < 120; x++) {
            var nebula = Instantiate(Nebula);
            nebula.transform.parent = transform;
            nebula.transform.localScale *= Random.Range(1f, 5f);
            nebula.transform.localPosition = new Vector3(Random.Range(-24520f, 25480f), Random.Range(-24520f, 25480f), 0);
            nebula.transform.localRotation *= Quaternion.Euler(0, 0, Random.Range(0f, 360f));
            nebula.GetComponent<SpriteRenderer>().color = Random.ColorHSV(0.55710304f, 1f, 1f, 1, .75f, 1, 0.02f, 0.03f);
        }
    }
}
