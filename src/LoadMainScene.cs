/*
 * Decides at start whether to show a one-time request to rate the game or to go straight to the
 * Main scene.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class LoadMainScene : MonoBehaviour
{
	public Camera MainCamera;

	public GameObject RatePanel;

	public Text ReviewText;

	private void Start()
	{
		if (!CurrentPlayer.HideRate)
		{
			CurrentPlayer.LoadCount++;
			// The request is shown only once TimePlayed exceeds 900. HideRate is set before the
			// panel shows, so a later Start skips it.
			if (CurrentPlayer.TimePlayed > 900.0)
			{
				MainCamera.backgroundColor = new Color(0.1f, 0.1f, 0.1f, 1f);
				CurrentPlayer.HideRate = true;
				ReviewText.text = string.Format(ScriptLocalization.TheRequest, "<b> Geometry Defense </b>", "<b>" + ScriptLocalization.Review + "</b>", "<b>" + ScriptLocalization.Rating + "</b>", "Talvotor Pelsaren");
				RatePanel.SetActiveWithCheck(true);
			}
			else
			{
				Singleton<GDGameManager>.Instance.LoadScene("Main");
			}
		}
		else
		{
			Singleton<GDGameManager>.Instance.LoadScene("Main");
		}
	}

	public void LoadMain()
	{
		CurrentPlayer.HideRate = true;
		Singleton<GDGameManager>.Instance.LoadScene("Main");
	}

	public void RateGame()
	{
		// Opens the store page in the platform's handler, then continues to Main.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.MelnoRo.GeometryDefense");
		Singleton<GDGameManager>.Instance.LoadScene("Main");
	}
}
