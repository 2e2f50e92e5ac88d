/*
 * Activates the first number star objects in order and leaves the rest unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelStarController : MonoBehaviour
{
    public GameObject[] Stars;


    public void TotalStars(int number)
    {

        // number must not exceed Stars.Length; zero or less activates none.
        for (int i = 0; i < number; i++)
        {
            Stars[i].SetActiveWithCheck(true);
        }
    }

}
