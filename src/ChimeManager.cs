using UnityEngine;
using ColorPicker;
using DG.Tweening;

public class ChimeManager : MonoBehaviour
{
    [SerializeField]
    private GameObject[] chimes;
    [SerializeField]
    private GameObject pane;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void SelectWindChime(int chime)
    {
        // Index must lie within the chimes array.
        chimes[chime].SetActive(true);
        pane.SetActive(false);
        GameObject.Find("TextMeshPro").GetComponent<TMPro.TextMeshPro>().enabled = true;
        // Removes the whole caption object three seconds later, not just its text component.
        Destroy(GameObject.Find("TextMeshPro"),3);
    }
    // Update is called once per frame
    void Update()
    {
    }
}
