/*
 * Shows the current player's chosen letter image, loaded from a path built from that player's
 * saved letter, and falls back to Art/Default when that image is not found.
 */
using UnityEngine;

public class LetterScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        string path = "Art/" + PlayerPrefs.GetString("GameLetter" + PlayerPrefs.GetInt("CurrentPlayer").ToString()) + "_puzzle/";
        path += "letter";

        Texture tex = (Texture)Resources.Load(path);
        if (tex == null)
        {
            Debug.LogError("Missing Prefab Reference for: " + path);
            tex = (Texture)Resources.Load("Art/Default");
        }
        guiTexture.texture = tex;
	}
}
