/*
 * Builds Text children for a button when it initializes, one per TextData entry, setting the
 * label, size, offset and optional black outline from the editor. Initialize runs from
 * SimpleButton's Awake, calls the Initialize2 hook first, and keeps the created labels in
 * GeneratedText in TextData order. When AutoTranslate is on, each label also gets an I2 Localize
 * component.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace MelnoRo.Utilities.Buttons
{
	/// <summary>
	/// Extends the default button to allow for easy text configuration.
	/// </summary>
	public class ButtonWithText : SimpleButton
	{

		/// <summary>
		/// Holds a reference to all UI text used to display text information.
		/// </summary>
		protected Text[] GeneratedText = new Text[0];
		
		/// <summary>
		/// Allows for setting Text information (i.e. text and location) in the Unity Editor.
		/// </summary>
		public ButtonText[] TextData = new ButtonText[0];

		/// <summary>
		/// If true, the Text info will be automatically translated during Awake.
		/// </summary>
		public bool AutoTranslate = true;

		/// <summary>
		/// Shared by every instance and loaded from Resources only by the first Initialize that
		/// finds it null.
		/// </summary>
		private static Font Font { get; set; }

		/// <summary>
		/// Awake
		/// </summary>
		protected override void Initialize()
		{
			if (Font == null) {
				Font = Resources.Load<Font>("Fonts/SF TransRobotics");
			}
			// perform extended initialization logic, if needed
			Initialize2();

			// initialize the text array
			GeneratedText = new Text[TextData.Length];

			for (var i = 0; i < TextData.Length; i++)
			{
				// grab the text info
				var text = TextData[i];

				// do button text setup
				var textObj = new GameObject();
				textObj.name = "(Generated)" + gameObject.name + "Text_" + i;
				// Copies the parent's layer, so the button needs a parent when it initializes.
				textObj.layer = transform.parent.gameObject.layer;
				var uiText = textObj.AddComponent<Text>();
				uiText.color = Color.white;
				uiText.text = text.Text;
				uiText.font = Font;
				uiText.fontSize = text.Size;
				uiText.alignment = TextAnchor.MiddleCenter;
				uiText.horizontalOverflow = HorizontalWrapMode.Overflow;
				uiText.verticalOverflow = VerticalWrapMode.Overflow;
				// The label takes no UI raycasts.
				uiText.raycastTarget = false;

				if (AutoTranslate)
				{
					textObj.AddComponent<Localize>();
				}

				if (text.Outlined)
				{
					uiText.GetOrAddComponent<Outline>().effectColor = Color.black;
					uiText.GetOrAddComponent<Outline>().effectDistance = new Vector2(1, -1);
				}

				// add the text to the button and configure
				textObj.transform.SetParent(transform);
				// The offset is applied after parenting, so it is relative to the button's centre.
				// Scale and rotation are reset to identity so the label follows the button's own
				// transform.
				uiText.transform.localPosition = new Vector3(text.Offset.x, text.Offset.y, 0);
				textObj.transform.localScale = Vector3.one;
				textObj.transform.localRotation = Quaternion.identity; ;

				// set the generated text
				GeneratedText[i] = uiText;
			}
		}

		/// <summary>
		/// Extended initialization logic, when needed.
		/// </summary>
		protected virtual void Initialize2()
		{
		}
	}

	/// <summary>
	/// Editor settings for one label; Size defaults to 16 and Outlined to true.
	/// </summary>
	[Serializable]
	public class ButtonText
	{
		public string Text;
		public Vector2 Offset;
		public int Size = 16;
		public bool Outlined = true;
	}
}
