/*
 * Drawing pad controls. Choosing a colour swaps the background sprite, destroys the object named
 * Can and enables drawing in DrawLine2D, and the width buttons set its widthMultiplier.
 */
using UnityEngine;

public class ScratchPadManager : MonoBehaviour
{
    [SerializeField]
    Sprite[] BGColors;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void PadColor(int color)
    {
        // The color argument indexes BGColors directly, so it must lie within that array.
        GameObject.Find("black (1)").GetComponent<SpriteRenderer>().sprite = BGColors[color];
        Destroy(GameObject.Find("Can"));
        gameObject.GetComponent<DrawLine2D>().drawLine = true;
    }

    public void OnClickSetWidth1X()
    {
        // The 1X, 2X and 3X buttons map to 0.05, 0.1 and 0.15. These methods find the
        // ScratchPadManager object by name, while PadColor uses this object's own DrawLine2D.
        GameObject.Find("ScratchPadManager").GetComponent<DrawLine2D>().widthMultiplier = 0.05f;
    }

    public void OnClickSetWidth2X()
    {
        GameObject.Find("ScratchPadManager").GetComponent<DrawLine2D>().widthMultiplier = 0.1f;
    }

    public void OnClickSetWidth3X()
    {
        GameObject.Find("ScratchPadManager").GetComponent<DrawLine2D>().widthMultiplier = 0.15f;
    }


}
