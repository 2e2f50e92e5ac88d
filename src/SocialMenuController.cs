/*
 * Toggles an animated menu open and closed and opens social media pages from its buttons.
 */
using UnityEngine;

public class SocialMenuController : MonoBehaviour
{
    public Animator Animator;
    private bool _expanded;
    

    public void Expand()
    {
        // _expanded starts false, so the first call plays Play and each later call alternates.
        if(_expanded){
            _expanded = false;
            Animator.Play("Reverse");
        }else{
            _expanded = true;
            Animator.Play("Play");
        }
    }

    public void FacebookPressed(){
        Application.OpenURL("https://www.facebook.com/GeometryDefenseTD/");
    }
    public void RedditPressed(){
        Application.OpenURL("https://www.reddit.com/r/GeometryDefense/");
    }
    public void TwitterPressed(){
        Application.OpenURL("https://www.twitter.com/MelnoRo");
    }
}
