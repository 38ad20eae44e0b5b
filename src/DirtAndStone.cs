using UnityEngine;

/// <summary>
/// Packs the dirt and stone cube textures into a texture atlas
/// </summary>
public class DirtAndStone : MonoBehaviour
{	
	/// <summary>
	/// Textures to use for dirt and stone.
	/// </summary>
	public Texture2D[] AllCubeTextures;

	public Texture2D TextureAtlas;
	public Rect[] AtlasUvs;

	void Start ()
	{	
	}
	
	void Update ()
	{
		// Runs every frame, repacking all textures with 1 pixel of padding and refreshing the UVs.
		AtlasUvs = TextureAtlas.PackTextures(AllCubeTextures,1);
	}
}
