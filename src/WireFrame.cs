/*
 * Draws a "Wireframe" toggle near the bottom-left corner and switches the mesh renderers of this
 * object and its children to match it. Hardware below shader level 40 gets the object deactivated
 * at start.
 */
using UnityEngine;

public class Wireframe : MonoBehaviour
{
    void Start()
    {
        if (SystemInfo.graphicsShaderLevel < 40)
        {
            gameObject.SetActive(false);
        }
    }

    void OnGUI()
    {
        Vector2 size = new Vector2(180, 16);
        Vector2 offset = new Vector2(10, 10);

        Rect rect = new Rect();
        rect.size = size;
        rect.position = new Vector2(offset.x, Screen.height - size.y - offset.y);

        MeshRenderer self = GetComponent<MeshRenderer>();
        bool enable = self.enabled;
        enable = GUI.Toggle(rect, enable, "Wireframe");

        // Renderers are written only when the toggle changes, not on every GUI event.
        if (enable != self.enabled)
        {
            self.enabled = enable;

            foreach (MeshRenderer mesh in GetComponentsInChildren<MeshRenderer>())
            {
                mesh.enabled = enable;
            }
        }
    }
}
