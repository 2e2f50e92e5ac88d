/*
 * Runs an expandable profile menu. OnPress toggles the expanded state, and Refresh then shows the
 * social buttons only while the menu is expanded: sign-in when social features are unavailable,
 * and all the others when they are available. Collapsing hides every button. Refresh reads
 * availability afresh on each call, so it has to be called again for the buttons to follow a
 * change. OnResourcePress alternates between the animator's "Play" and "Reverse" states, starting
 * with "Play".
 */
using UnityEngine;
using MelnoRo.Utilities;

public class ProfileButtonController : MonoBehaviour
{
    public Animator Animator;

    public GameObject Leaderboard;
    public GameObject Achievements;
    public GameObject CloudSave;
    public GameObject SignIn;
    public GameObject SignOut;
    public GameObject CloudSaveUpload;
    public GameObject CloudSaveDownload;

    private bool _expanded = false;
    private bool _reverse = false;

    public void OnPress()
    {
        _expanded = !_expanded;

        Refresh();
    }

    public void Refresh()
    {
        Leaderboard.SetActiveWithCheck(_expanded && GDGameManager.Instance.SocialAvailable);
        Achievements.SetActiveWithCheck(_expanded && GDGameManager.Instance.SocialAvailable);
        CloudSave.SetActiveWithCheck(_expanded && GDGameManager.Instance.SocialAvailable);
        SignOut.SetActiveWithCheck(_expanded && GDGameManager.Instance.SocialAvailable);
        SignIn.SetActiveWithCheck(_expanded && !GDGameManager.Instance.SocialAvailable);
        CloudSaveUpload.SetActiveWithCheck(_expanded && GDGameManager.Instance.SocialAvailable);
        CloudSaveDownload.SetActiveWithCheck(_expanded && GDGameManager.Instance.SocialAvailable);
    }

    public void OnResourcePress()
    {
        if (_reverse)
        {
            Animator.Play("Reverse");
        }
        else
        {
            Animator.Play("Play");
        }

        _reverse = !_reverse;
    }
}
