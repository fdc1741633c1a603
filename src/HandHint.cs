/*
 * Hides its own object when HideClickHint is called.
 */
using UnityEngine;

public class HandHint : MonoBehaviour
{
    public void HideClickHint()
    {
        gameObject.SetActive(false);
    }
}
