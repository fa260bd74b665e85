/*
 * A scripted animation step that only sets a texture. It is built with zero duration and Skip set,
 * and End puts the texture on the given GUITexture, or on the game object's own if none was given.
 */
using UnityEngine;

class ChangeTexture : ScriptedAnimation {
    GUITexture guiTextureThing;
    Texture myTexture;

    public ChangeTexture(GameObject aGameObj, GUITexture placeToSet, Texture aTexture)
        : base(aGameObj, 0f) {
        Skip = true;
        guiTextureThing = placeToSet;
        myTexture = aTexture;
    }

    public override void End() {
        if (guiTextureThing == null) {
            MyGameObject.guiTexture.texture = myTexture;
        } else {
            guiTextureThing.texture = myTexture;
        }
    }

    /// <summary>
    /// Writes only to the given GUITexture, never to the object's own fallback.
    /// </summary>
    public void SetNewTexture(Texture t) {
        guiTextureThing.texture = t;
    }
}
