/*
 * Rescales a GUITexture's pixel inset once at start, passing x and width through Utils.getX and y
 * and height through Utils.getY.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
    private GUITexture texture;

    private void Start()
    {
        this.texture = transform.GetComponent<GUITexture>();
        this.texture.pixelInset = new Rect(Utils.getX(this.texture.pixelInset.x), Utils.getY(this.texture.pixelInset.y), Utils.getX(this.texture.pixelInset.width), Utils.getY(this.texture.pixelInset.height));
    }
}
