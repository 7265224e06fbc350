// Stand-in for 2D Toolkit (tk2d): sprites and text meshes that hold their values; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public int spriteId;
    public Color color = new Color(1, 1, 1, 1);
}

public class tk2dAnimatedSprite : tk2dSprite { }

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    /// <summary>What the mesh shows: the text as of the last Commit.</summary>
    public string shownText = "";
    public void Commit() => shownText = text;
}
