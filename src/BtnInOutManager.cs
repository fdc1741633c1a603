using DG.Tweening;
using UnityEngine;

// Shows and hides its object by scale, so GameObject.Find still reaches it.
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
