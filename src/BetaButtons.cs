/*
 * Holds three textures set in the inspector and returns the one matching a ButtonState through its
 * indexer.
 */
using UnityEngine;

[System.Serializable]
public class BetaButtons : MonoBehaviour {

	public Texture normal;
	public Texture hover;
	public Texture armed;
	
    public Texture this[ButtonState state]
    {
        get
        {
            switch (state)
            {
                case ButtonState.normal:     return this.normal;
                case ButtonState.hover:     return this.hover;
                case ButtonState.armed:     return this.armed;
                // Any other state value yields null, so callers must check before drawing.
                default:            return null;
            }
        }
    }
}
