using UnityEngine;
using UnityEngine.UI;

public class CloudController : MonoBehaviour
{
    ///<summary>Reference to the OK button</summary>
    public RectTransform OKButton;
    ///<summary>Reference to the cancel button</summary>
    public RectTransform CancelButton;
    ///<summary>Reference to the confirmation prompt</summary>
    [Tooltip("Reference to the confirmation prompt")]
    public GameObject Canvas;
    ///<summary>Prompt message text</summary>
    public Text MessageText;
    ///<summary>UI items to disable when cloud is active</summary>
    [Tooltip("UI items to disable when cloud is active")]
    public GameObject[] ItemsToDisable;

    bool _upload = false;
    bool _download = false;

    void Awake()
    {
    }

    //=============================================================================================
    #region Downloading
    //---------------------------------------------------------------------------------------------
    /// <summary>
    /// Download the user's save game from the cloud
    /// </summary>
    public void DownloadSave()
    {
    }
    #endregion Downloading

    //=============================================================================================
    #region Uploading
    //---------------------------------------------------------------------------------------------
    /// <summary>
    /// Upload the user's save game to the cloud
    /// </summary>
    public void UploadSave()
    {
        _upload = true;
        MessageText.text = I2.Loc.ScriptLocalization.Save_Warn;
        PromptUser(true);
    }
    #endregion Uploading

    //=============================================================================================
    #region Button Management
    //---------------------------------------------------------------------------------------------
    void EnabelDisableObjects(bool enable)
    {
        for (int i = 0; i < ItemsToDisable.Length; i++)
        {
            ItemsToDisable[i].SetActiveWithCheck(enable);
        }
    }
    #endregion Button Management

    //=============================================================================================
    #region Prompt
    //---------------------------------------------------------------------------------------------
    /// <summary>
    /// Displays a prompt
    /// </summary>
    /// <param name="cancelEnabled">Should the cancel button be shown</param>
    void PromptUser(bool cancelEnabled)
    {
        if (cancelEnabled)
        {
            OKButton.anchoredPosition = new Vector2(100, 0);
            CancelButton.anchoredPosition = new Vector2(-100, 0);
            CancelButton.gameObject.SetActiveWithCheck(true);
        }
        else
        {
            OKButton.anchoredPosition = new Vector2(0, 0);
            CancelButton.gameObject.SetActiveWithCheck(false);
        }

        EnabelDisableObjects(false);
        Canvas.SetActiveWithCheck(true);
    }

    //=============================================================================================
    /// <summary>
    /// Processes the OK button being pressed
    /// </summary>
    public void OKPressed()
    {
        Canvas.SetActiveWithCheck(false);

        EnabelDisableObjects(true);
        if (_upload)
        {
            _upload = false;
            _download = false;
        }
        if (_download)
        {
            _upload = false;
            _download = false;
        }
        _upload = false;
        _download = false;
    }

    //=============================================================================================
    /// <summary>
    /// Process the Cancel button being pressed
    /// </summary>
    public void CancelPressed()
    {
        _upload = false;
        _download = false;

        Canvas.SetActiveWithCheck(false);
        EnabelDisableObjects(true);
    }
    #endregion Prompt
}
