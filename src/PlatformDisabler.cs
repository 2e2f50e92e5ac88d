using UnityEngine;

public class PlatformDisabler : MonoBehaviour
{
    public bool    Android;
    public bool        iOS;
    public bool      Linux;
    public bool     MacOSX;
    public bool    Windows;

    private void OnEnable ()
    {
        #if UNITY_ANDROID
            gameObject.SetActiveWithCheck(Android);
        #elif UNITY_IOS
            gameObject.SetActive(iOS);        
        #elif UNITY_STANDALONE_LINUX
            gameObject.SetActive(Linux);
        #elif UNITY_STANDALONE_OSX
            gameObject.SetActive(MacOSX);       
        #elif UNITY_STANDALONE_WIN
            gameObject.SetActive(Windows);
        #endif
    }
}
