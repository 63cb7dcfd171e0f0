using UnityEngine;

/// <summary>
/// Used to pan the menu background in opposite direction of scroll
/// </summary>
public class PanMenuBG : MonoBehaviour
{

    const string Layer_1_Name = "_Layer1";
    const string Layer_2_Name = "_Layer2";
    const string Layer_3_Name = "_Layer3";

    Vector2 scroll;
    Material myMaterial;

    public float backMultiplier = 1.0f, middleMultiplier = 0.7f, frontMultiplier = 0.3f;
    private float frontMaxTileY = 1.0f;
    private float middleMaxTileY = 1.0f;
    private float beyondMaxTileY = 1.0f;

	void Start ()
    {
	}

    /// <summary>
    /// To cache the material and the initial vertical offsets of its layers.
    /// </summary>
    public void Init()
    {
        // Reading Renderer.material gives this renderer its own material instance, so panning
        // never touches other objects sharing the asset. Init must run before UpdatePan, or
        // myMaterial is still null.
        myMaterial = gameObject.GetComponent<Renderer>().material;
        frontMaxTileY = myMaterial.GetTextureOffset(Layer_1_Name).y;
        middleMaxTileY = myMaterial.GetTextureOffset(Layer_2_Name).y;
        beyondMaxTileY = myMaterial.GetTextureOffset(Layer_3_Name).y;
    }

    /// <summary>
    /// To pan the background texture.
    /// </summary>
    /// <param name="delta">Amount to be panned.</param>
    public void UpdatePan( float delta )
    {
        // Only the x offset follows delta; each y stays at the value cached in Init. With delta 2:
        // _Layer1 x = 2, _Layer2 x = 1.4, _Layer3 x = 0.6.
        scroll.Set( delta * backMultiplier , frontMaxTileY );
        myMaterial.SetTextureOffset( Layer_1_Name , scroll );

        scroll.Set( delta * middleMultiplier , middleMaxTileY );
        myMaterial.SetTextureOffset( Layer_2_Name , scroll );

        scroll.Set( delta * frontMultiplier , beyondMaxTileY );
        myMaterial.SetTextureOffset( Layer_3_Name , scroll );
    }
}
