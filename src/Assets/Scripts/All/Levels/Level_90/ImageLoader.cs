using UnityEngine;

namespace Assets._Scripts.All
{
    /// <summary>Makes the sprite of its object's SpriteRenderer from an image's bytes kept in a TextAsset.</summary>
    public class ImageLoader : MonoBehaviour
    {
        public TextAsset Asset;

        public void TryToLoadAsset()
        {
            var texture = new Texture2D(2, 2) { name = Asset.name };
            if (texture.LoadImage(Asset.bytes))
                GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
    }
}
