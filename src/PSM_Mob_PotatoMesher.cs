/*
 * Runs one round of a mashing activity. OnClickSelectPoop reads the pressed button's name as an
 * index, skins the five holes, flies a topping in and awards coins. OnClickBtnTask2 shows the
 * smasher and sets isBeginProcess on PotatoMesherManager. MesherCompleted clears that flag, plays
 * the celebration and hands the holes over to 2D physics. Most objects are found by scene name or
 * child path when each call runs, so those names must stay as they are.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PSM_Mob_PotatoMesher : MonoBehaviour
{
    public Sprite[] spritePoops;
    public Sprite[] spritePoopFace;
    public Sprite[] spriteRightSmash;
    public Sprite[] spriteStraithSmash;
    public Sprite[] spritesTable;
    public GameObject smasherActivityParent;
    public GameObject rays;
    public GameObject smasherParent;
    public GameObject poopParent;
    public GameObject prefabTopping;
    /// <summary>
    /// Needs at least five entries: indices 0 to 3 get the right-smash sprite and index 4 gets the
    /// straight one.
    /// </summary>
    public GameObject[] holes;
    public GameObject[] holesMasks;
    Vector3 smasherPosInScene = new Vector3(0, 3, 0);

    void Start()
    {
    }

    public void MesherCompleted()
    {
        SoundManagerPotatoMesher.instance.StopPlaySingle();
        SoundManagerPotatoMesher.instance.PlayCheeringSound();
        rays.SetActive(true);

        // Uses DOTween to slide the PoopParent child down to local y -1.76 over 0.1 s.
        smasherActivityParent.transform.Find("PoopParent").DOLocalMoveY(-1.76f, 0.1f);
        // Turning off the box collider and clearing isBeginProcess, the flag that OnClickBtnTask2
        // sets, ends the active process state.
        smasherActivityParent.GetComponent<BoxCollider>().enabled = false;
        smasherActivityParent.GetComponent<PotatoMesherManager>().isBeginProcess = false;
        GameObject.Find("EndingPanel").GetComponent<BtnInOutManager>().BtnInn();

        GameObject.Find("TaskParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("HintSmasher").GetComponent<HandHint>().HideClickHint();
        // The ground collider is switched on before the holes start simulating, so once physics
        // moves them they have a floor to meet.
        smasherActivityParent.transform.Find("SmasherParent/GroundCollider").GetComponent<BoxCollider2D>().enabled = true;

        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (1)").GetComponent<PolygonCollider2D>().enabled = true;
        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (2)").GetComponent<PolygonCollider2D>().enabled = true;
        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (3)").GetComponent<PolygonCollider2D>().enabled = true;
        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (4)").GetComponent<PolygonCollider2D>().enabled = true;
        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (5)").GetComponent<PolygonCollider2D>().enabled = true;

        // With simulation on, each hole's Rigidbody2D is moved by the physics engine instead of
        // staying fixed.
        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (1)").GetComponent<Rigidbody2D>().simulated = true;
        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (2)").GetComponent<Rigidbody2D>().simulated = true;
        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (3)").GetComponent<Rigidbody2D>().simulated = true;
        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (4)").GetComponent<Rigidbody2D>().simulated = true;
        smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (5)").GetComponent<Rigidbody2D>().simulated = true;

        // Removing the jelly effects and the hole masks leaves each hole as a plain sprite while
        // physics moves it.
        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (1)").GetComponent<_2dxFX_Jelly>());
        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (2)").GetComponent<_2dxFX_Jelly>());
        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (3)").GetComponent<_2dxFX_Jelly>());
        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (4)").GetComponent<_2dxFX_Jelly>());
        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/Hole (5)").GetComponent<_2dxFX_Jelly>());

        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/HoleMask (1)").GetComponent<SpriteMask>());
        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/HoleMask (2)").GetComponent<SpriteMask>());
        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/HoleMask (3)").GetComponent<SpriteMask>());
        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/HoleMask (4)").GetComponent<SpriteMask>());
        Destroy(smasherActivityParent.transform.Find("SmasherParent/Holes/HoleMask (5)").GetComponent<SpriteMask>());
    }

    /// <summary>
    /// Removes only the jelly effect from the given object. This is the same step MesherCompleted
    /// applies to each hole.
    /// </summary>
    void FallingDown(GameObject obj)
    {
        Destroy(obj.GetComponent<_2dxFX_Jelly>());
    }

    public void OnClickLoadScene(GameObject obj)
    {
        // The exit tween starts, but the scene loads straight away, so the tween is not waited on.
        obj.GetComponent<BtnInOutManager>().BtnOut();
        SceneManager.LoadScene("FullScreenScrollSnap");
    }

    public void OnClickSelectPoop()
    {
        SoundManagerPotatoMesher.instance.PlaySingle(SoundManagerPotatoMesher.instance.click);

        // The topping appears at the pointer position converted to world space and starts at scale
        // 0.2.
        GameObject toppingGO = Instantiate(prefabTopping, Camera.main.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity);
        // The sprite comes from the Image of the UI object the EventSystem has currently selected,
        // so this must be called from that button's click.
        toppingGO.GetComponent<SpriteRenderer>().sprite = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().sprite;
        toppingGO.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);

        // Over 0.5 s the topping moves to (0, -0.2, 0) and grows to 0.8. The coroutine waits
        // exactly this long before it swaps sprites.
        toppingGO.transform.DOLocalMove(new Vector3(0, -0.2f, 0), 0.5f);
        toppingGO.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.5f);

        Debug.Log(EventSystem.current.currentSelectedGameObject.name);

        // Button names must be plain integers. A button named "2" picks spriteRightSmash[2] and
        // spriteStraithSmash[2], and a non-numeric name makes int.Parse throw.
        GameManager.Instance.poopIndex = int.Parse(EventSystem.current.currentSelectedGameObject.name);

        holes[0].GetComponent<SpriteRenderer>().sprite = spriteRightSmash[GameManager.Instance.poopIndex];
        holes[1].GetComponent<SpriteRenderer>().sprite = spriteRightSmash[GameManager.Instance.poopIndex];
        holes[2].GetComponent<SpriteRenderer>().sprite = spriteRightSmash[GameManager.Instance.poopIndex];
        holes[3].GetComponent<SpriteRenderer>().sprite = spriteRightSmash[GameManager.Instance.poopIndex];
        holes[4].GetComponent<SpriteRenderer>().sprite = spriteStraithSmash[GameManager.Instance.poopIndex];

        StartCoroutine(Co_OnClickSelectPoop(toppingGO));
        // Coins are granted at once and do not wait for the topping to land.
        gameObject.GetComponent<ProductBeldato>().EarnCoins();
    }

    IEnumerator Co_OnClickSelectPoop(GameObject toppingGO)
    {
        yield return new WaitForSeconds(0.5f);

        // After the tweens finish, the topping's sprite moves onto poopParent and the temporary
        // object is removed.
        poopParent.GetComponent<SpriteRenderer>().sprite = toppingGO.GetComponent<SpriteRenderer>().sprite;

        Destroy(toppingGO);

        // BtnNext slides in only after the topping is done, so the next step cannot begin
        // mid-animation.
        GameObject.Find("BtnNext").GetComponent<BtnInOutManager>().BtnInn();
    }

    public void OnClickBtnTask2(GameObject obj)
    {
        SoundManagerPotatoMesher.instance.PlaySingle(SoundManagerPotatoMesher.instance.click);

        // Disabling the button's collider stops it taking a second press while its exit tween
        // plays.
        obj.GetComponent<BoxCollider>().enabled = false;
        obj.GetComponent<BtnInOutManager>().BtnOut();

        // Slides the slime bar to anchored y 170 over 0.5 s.
        GameObject.Find("HorizontalBarSlimes").GetComponent<RectTransform>().DOAnchorPosY(170, 0.5f);

        // Activating the smasher, resetting the animator to Idle and setting isBeginProcess
        // together start the smashing stage.
        smasherParent.SetActive(true);
        smasherActivityParent.GetComponent<Animator>().Play("Idle");
        smasherActivityParent.GetComponent<PotatoMesherManager>().isBeginProcess = true;
    }
}
