// Stand-in for 2D Toolkit's text mesh, a paid renderer asset that cannot be had here. Commit would
// rebuild the mesh from text; with no renderer the text itself is what the label shows.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";

    public void Commit()
    {
    }
}
