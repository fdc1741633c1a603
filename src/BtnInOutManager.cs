using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shows and hides its object by scale, so it stays active and GameObject.Find still reaches it.
/// </summary>
public class BtnInOutManager : MonoBehaviour
{
    public void BtnInn()
    {
        transform.DOScale(Vector3.one, 0.3f);
    }

    public void BtnOut()
    {
        transform.DOScale(Vector3.zero, 0.3f);
    }
}
