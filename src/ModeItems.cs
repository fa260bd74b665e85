/*
 * Shows the image for one mode option button, Color, Line or Silhouette, chosen in the inspector
 * and loaded from a fixed path under Art/Options/Mode.
 */
using UnityEngine;

public class ModeItems : MonoBehaviour 
{
	public enum Button
	{
		Color,
		Line,
		Silhouette
	};
	public Button btn;
	
	// Use this for initialization
	void Start () 
	{
		switch(btn) 
		{
			case Button.Color:
				guiTexture.texture = (Texture)Resources.Load("Art/Options/Mode/Color");
				break;
			case Button.Line:
				guiTexture.texture = (Texture)Resources.Load("Art/Options/Mode/Line");
				break;
			case Button.Silhouette:
				guiTexture.texture = (Texture)Resources.Load("Art/Options/Mode/Silhouette");
				break;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
