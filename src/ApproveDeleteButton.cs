/*
 * Button that, when pressed, sets the shared DataManager ApproveDelete flag to true and then loads
 * the configured scene. Texture swaps are registered for press and release in Start.
 */
using UnityEngine;

class ApproveDeleteButton : Button
{
    public BuildConfigurations.SceneTypes LoadSceneIndex;

    public Texture NotPressedTexture;

    public Texture PressedTexture;

    void Start()
    {
        onPressBehaviours.Add(
            new ChangeTexture(this.gameObject, this.myTexture, this.PressedTexture));
        onReleaseBehaviours.Add(
            new ChangeTexture(this.gameObject, this.myTexture, this.NotPressedTexture));
    }

    void Update()
    {
        MyUpdate();
    }

    protected override void OnPress()
    {
        // The flag is set before the scene load is requested, so it already holds true when the
        // next scene is loaded.
        DataManager.Instance.ApproveDelete = true;
        Debug.Log("ApproveDelete set to True");

        BuildConfigurations.LoadLevel(this.LoadSceneIndex);
    }
    protected override void OnHover()
    {
    }
    protected override void OnUnHover()
    {
    }
    protected override void OnRelease()
    {
    }
}
