/*
 * Replaces the UI Image's sprite at start, choosing one of four assigned textures by the
 * GameObject's name; an object with any other name is left unchanged. The img2 and img3 branches
 * resize their texture and apply it before building the sprite, while img1 and img4 use their
 * texture as is. Every sprite is pivoted at its centre.
 */
using UnityEngine;
using UnityEngine.UI;

public class tempScript : MonoBehaviour {

	public Texture2D img1;

	public Texture2D img2;

	public Texture2D img3;

	public Texture2D img4;

	void Start () {
		if (this.gameObject.name.Equals ("img1")) {
		 	Image imageRend = this.gameObject.GetComponent<Image>();
			// Uses a fixed 250 by 200 area from the texture's corner, so img1 must be at least
			// that large for the rect to fit.
			Sprite sprite = Sprite.Create (img1, new Rect (0, 0, 250, 200), new Vector2 (0.5f, 0.5f));
			imageRend.sprite = sprite;
		} else if (this.gameObject.name.Equals ("img4")) {
			Image imageRend = this.gameObject.GetComponent<Image>();
			Sprite sprite = Sprite.Create (img4, new Rect (0, 0, img4.width, img4.height), new Vector2 (0.5f, 0.5f));
			imageRend.sprite = sprite; 
		} else if (this.gameObject.name.Equals ("img2")) {
		 	Image imageRend = this.gameObject.GetComponent<Image>();
			// Reads the size of the Image's current sprite texture, so the Image must already have
			// a sprite, or this line throws a NullReferenceException.
			img2.Resize (imageRend.sprite.texture.width, imageRend.sprite.texture.height);
			img2.Apply ();
			Sprite sprite = Sprite.Create (img2, new Rect (0, 0, img2.width, img2.height), new Vector2 (0.5f, 0.5f));
			imageRend.sprite = sprite;
		} else if (this.gameObject.name.Equals ("img3")) {
		 	Image imageRend = this.gameObject.GetComponent<Image>();
			img3.Resize (250,200);
			img3.Apply();
			Sprite sprite = Sprite.Create (img3, new Rect (0, 0, img3.width, img3.height), new Vector2 (0.5f, 0.5f));
			imageRend.sprite = sprite;
		}
	}
}
