/*
 * Hides whatever canvas object a button passes in, which closes that panel.
 */
using UnityEngine;

public class CoinUIManager : MonoBehaviour
{
    public void OnClickCloseUI(GameObject uiCanvas)
    {
        uiCanvas.SetActive(false);
    }
}
