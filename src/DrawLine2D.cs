using UnityEngine;

// While drawLine is on, each press of the mouse button draws a stroke through the pointer's points.
public class DrawLine2D : MonoBehaviour
{
    public bool drawLine;
    public float widthMultiplier = 0.05f;
    LineRenderer line;

    void Update()
    {
        if (!drawLine || !Input.GetMouseButton(0))
        {
            line = null;
            return;
        }
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (line == null)
        {
            line = new GameObject("Line", typeof(LineRenderer)).GetComponent<LineRenderer>();
            line.widthMultiplier = widthMultiplier;
        }
        else if (line.GetPosition(line.positionCount - 1) == point)
        {
            return;
        }
        line.positionCount++;
        line.SetPosition(line.positionCount - 1, point);
    }
}
