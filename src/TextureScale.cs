using UnityEngine;

/// <summary>
/// Resizes a texture in place; each new pixel takes the nearest old one (point sampling).
/// </summary>
public class TextureScale {

	public static void Point(Texture2D tex, int newWidth, int newHeight)
	{
		Color[] oldPixels = tex.GetPixels();
		int oldWidth = tex.width;
		int oldHeight = tex.height;
		Color[] newPixels = new Color[newWidth * newHeight];
		float ratioX = (float)oldWidth / newWidth;
		float ratioY = (float)oldHeight / newHeight;

		for (int y = 0; y < newHeight; y++) {
			int oldY = (int)(y * ratioY);
			for (int x = 0; x < newWidth; x++) {
				newPixels[y * newWidth + x] = oldPixels[oldY * oldWidth + (int)(x * ratioX)];
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(newPixels);
		tex.Apply();
	}
}
