/*
 * Builds and colours one node of the research tree. Initialize() loads a font shared by all
 * buttons, looks up the node's data, hooks a tap listener that forwards the selection to
 * ResearchManager, and draws a line image to PreviousNode. It then applies the state colours.
 * Enable() adds a "current/total" progress label on UpperCanvas. Researched() recolours the node
 * as researched. Refresh() re-applies both after the node data changes.
 */
using UnityEngine;
using UnityEngine.UI;
using MelnoRo.Utilities.Buttons;

/// <summary>
/// Adds onclick event to enable research button interactions and update colors when enabling or researching the node.
/// </summary>

public class ResearchButton : SimpleButton
{
    public ResearchBranches Branch;

    public ResearchNodes Node;

    public Canvas UpperCanvas;
    

    [Header("Previous branch data for links between nodes")]
    public ResearchButton PreviousNode;
    public Color ActiveColor;
    public Color InactiveColor;
    public Color ResearchedColor;

    private Image _connector;

    private SpriteRenderer _renderer;
    private SpriteRenderer[] _childRenderers;

    private Collider2D _collider;
    private Text _text;
    
    private ResearchNode _nodeData;
    
    /// <summary>
    /// Static, so the font is loaded once and reused by every button.
    /// </summary>
    private static Font Font { get; set; }

    
    /// <summary>
    /// SetUp data.
    /// </summary>
    
    protected override void Initialize()
    {
        if (Font == null)
        {
            Font = Resources.Load<Font>("Fonts/SF TransRobotics");
        }
        _nodeData = ResearchManager.ResearchTree[(int)Branch][Node];
        _renderer = GetComponent<SpriteRenderer>();
        _childRenderers = GetComponentsInChildren<SpriteRenderer>();
        // OnTap may be unassigned, so it is created before the listener is attached.
        if (OnTap == null)
        {
            OnTap = new UnityEngine.Events.UnityEvent();
        }
        OnTap.AddListener(ResearchButtonClicked);
        if (PreviousNode != null)
        {
            GameObject link = new GameObject();
            link.name = "Generated Link";
            var rect = link.AddComponent<RectTransform>();
            // The angle points from this node toward the previous one. The image's length runs
            // along its local y axis, so 90 degrees is subtracted: a previous node directly to the
            // right gives diff (1,0), rot_z 0 and rotation -90, which turns y onto +x.
            Vector3 diff = PreviousNode.transform.position - transform.position;
            diff.Normalize();
            float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
            rect.rotation = Quaternion.Euler(0f, 0f, rot_z - 90);
            _connector = link.AddComponent<Image>();
            _connector.color = InactiveColor;
            _connector.raycastTarget = false;
            // The default SetParent keeps world position and rotation, so the rotation set above
            // survives parenting.
            link.transform.SetParent(transform);
            // Half the offset between the two nodes places the link at their midpoint.
            rect.localPosition = (PreviousNode.transform.localPosition - transform.localPosition) * 0.5f;
            var distance = Vector2.Distance(transform.position, PreviousNode.gameObject.transform.position);
            // A 4-unit-wide bar whose height equals the distance between the nodes.
            rect.SetSize(new Vector2(4, distance));
            SetChildren(InactiveColor);
            _renderer.color = InactiveColor;
        }
        if (!_nodeData.IsLocked)
        {
            // Researched() runs after Enable(), so nodes with at least one level end with the
            // researched colours.
            Enable();
            if (_nodeData.CurrentLevel > 0)
            {
                Researched();
            }
        }

        _collider = GetComponent<Collider2D>();
        if (_collider == null)
        {
            // Fallback hit area for tapping when the prefab has no collider.
            _collider = gameObject.AddComponent<CircleCollider2D>();
            (_collider as CircleCollider2D).radius = 60f;
        }
    }

    /// <summary>
    /// Set button as researched completely done.
    /// </summary>
    public void Researched()
    {
         
        if (PreviousNode != null)
        {
            _connector.color = ResearchedColor;
        }

        // The child renderers include this object's own renderer, so _renderer is set on the next
        // line to override it.
        SetChildren(ActiveColor);
        _renderer.color = ResearchedColor;
    }

    /// <summary>
    /// Set button as active instantly modifies button theme and displays text with the level of the button
    /// </summary>
    public void Enable()
    {
        if (PreviousNode != null)
        {
            _connector.color = ActiveColor;
        }

      
        _renderer.color = ActiveColor;
        SetChildren(ActiveColor);
        GameObject textBackground = new GameObject();
        textBackground.name = "Generated Text Background";
        textBackground.transform.parent = UpperCanvas.transform;
        
        var backImage = textBackground.AddComponent<Image>();
        // Places the label background 40 units below the node.
        textBackground.transform.position = new Vector3(transform.position.x, transform.position.y - 40f, 0f);
        backImage.color = new Color(0, 0, 0, 0.8f);
        backImage.rectTransform.SetSize(new Vector2(60, 20));
        backImage.raycastTarget = false;
        
        GameObject textObject = new GameObject();
        textObject.name = "Generated Text";
        textObject.transform.parent = textBackground.transform;
        _text = textObject.AddComponent<Text>();
       
        _text.fontSize = 18;
        // Shows levels done out of total, e.g. 1 of 3 levels gives "1/3".
        _text.text = string.Format("{0}/{1}", _nodeData.CurrentLevel, _nodeData.PerLevelInformation.Count);
        _text.color = Color.yellow;
        _text.font = Font;
        _text.raycastTarget = false;
        _text.alignment = TextAnchor.MiddleCenter;
        _text.horizontalOverflow = HorizontalWrapMode.Overflow;
        _text.verticalOverflow = VerticalWrapMode.Overflow;

        // Nudges the text slightly down within its background.
        textObject.transform.localPosition = new Vector3(0, -2f, 0f);
    }
    
    private void SetChildren(Color color)
    {
        
        for (int i = 0; i < _childRenderers.Length; i++)
        {
            _childRenderers[i].color = color;
        }
    }
    
   /// <summary>
   /// Listener of the button that selects this research node.
   /// </summary>
    private void ResearchButtonClicked()
    {
        // Passes the node's world position along with its branch and node.
        ResearchManager.SelectNode(transform.position, Branch, Node);

    }
     
    public void Refresh()
    {
        if (!_nodeData.IsLocked)
        {
            // Enable() creates new label objects, so it runs only while no label exists yet.
            if (_text == null)
            {
                Enable();
            }
            else if(_nodeData.CurrentLevel > 0)
            {
                Researched();
            }
            // Keeps the progress text current, e.g. "1/3" becomes "2/3" after another level.
            _text.text = string.Format("{0}/{1}", _nodeData.CurrentLevel, _nodeData.PerLevelInformation.Count);
        }
    }


}
