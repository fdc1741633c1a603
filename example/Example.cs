// The game's start: builds the scenes and plays frames and the player's clicks.
using System;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene from code and then plays the game through from the consent screen to the
/// scratch pad, printing what each step leaves behind.
/// </summary>
public static class Example
{
    /// <summary>
    /// Each builder is a closure that SceneManager.LoadScene runs after it has removed every
    /// object. The objects are made in order, so each component's Awake has already run when the
    /// next line uses it.
    /// </summary>
    public static void AddScenes()
    {
        // The table is static and shared. Entries are set by key rather than added, so calling
        // AddScenes again, as each test's Load does, replaces the builders instead of throwing on
        // duplicate keys.
        var scenes = SceneManager.builders;
        // Reflection sets Policy's private MainMenuSceneNumber to 1. The consent test sets it to 2
        // and then expects FullScreenScrollSnap.
        scenes["Policy"] = () => Serialize(Make("LetPlay", typeof(AudioSource)).AddComponent<Policy>(), "MainMenuSceneNumber", 1);
        scenes["MainMenu"] = () => Make("BrustconeStars (1)", typeof(ParticleSystem), typeof(AudioSource), typeof(SatisfyingMainMenu));
        // An empty scene. Leaving the other scenes lands here, and callers check only activeScene.
        scenes["FullScreenScrollSnap"] = () => { };
        scenes["PotatoMesher"] = () =>
        {
            // Coins adds the ProductBeldato and the coin display. The Camera on this object is the
            // one Camera.main finds in this scene.
            var mesher = Coins(Make("PotatoMesher", typeof(AudioSource), typeof(SoundManagerPotatoMesher), typeof(GameManager), typeof(Camera))).AddComponent<PSM_Mob_PotatoMesher>();
            // SoundManagerPotatoMesher.instance is already set, because its Awake ran inside Make.
            // The fresh clip lets the test compare by reference what the mesher's AudioSource ends
            // up holding.
            SoundManagerPotatoMesher.instance.cheering = new AudioClip();
            // The chained assignment stores Activity in the mesher and keeps it here for
            // parenting.
            var activity = mesher.smasherActivityParent = Make("Activity", typeof(BoxCollider), typeof(Animator), typeof(PotatoMesherManager));
            mesher.poopParent = Make("PoopParent", typeof(SpriteRenderer)).In(activity);
            // Starts inactive. GameObject.Find misses it and everything under it, GroundCollider
            // and the holes included, until something activates it.
            mesher.smasherParent = Hidden(Make("SmasherParent").In(activity));
            Make("GroundCollider").In(mesher.smasherParent).AddComponent<BoxCollider2D>().enabled = false;
            var holes = Make("Holes").In(mesher.smasherParent);
            // Range(1, 5) gives 1 to 5, so holes[0] is "Hole (1)" and holes[4] is "Hole (5)". The
            // masks are not stored; the test reaches them by transform path.
            mesher.holes = Enumerable.Range(1, 5).Select(i =>
            {
                Make($"HoleMask ({i})", typeof(SpriteMask)).In(holes);
                var hole = Make($"Hole ({i})", typeof(SpriteRenderer), typeof(PolygonCollider2D), typeof(Rigidbody2D), typeof(_2dxFX_Jelly)).In(holes);
                // The chained assignment turns simulated off and then enabled off, so each hole
                // starts with physics and collider off.
                hole.GetComponent<PolygonCollider2D>().enabled = hole.GetComponent<Rigidbody2D>().simulated = false;
                return hole;
            }).ToArray();
            mesher.rays = Hidden(Make("Rays"));
            mesher.prefabTopping = Make("Topping", typeof(SpriteRenderer));
            // Each array holds three sprites, "right 0" to "right 2" here. A topping index picks
            // the matching sprite from both arrays.
            mesher.spriteRightSmash = Sprites("right ");
            mesher.spriteStraithSmash = Sprites("straight ");
            // Scale zero hides the panel, but it stays active, so GameObject.Find still reaches
            // it, and BtnInn can grow it back.
            Make("EndingPanel", typeof(BtnInOutManager)).transform.localScale = Vector3.zero;
            Make("BtnNext", typeof(BtnInOutManager)).transform.localScale = Vector3.zero;
            Make("BtnTask2", typeof(BtnInOutManager), typeof(BoxCollider));
            Make("TaskParticles", typeof(ParticleSystem));
            Make("HintSmasher", typeof(HandHint));
            Make("HorizontalBarSlimes");
            // The unparented objects "0", "1" and "2" each carry an Image with sprite "topping i".
            // Main and the tests select "2".
            for (int i = 0; i < 3; i++)
                Make(i.ToString()).AddComponent<Image>().sprite = new Sprite { name = "topping " + i };
        };
        scenes["CatchThief"] = () =>
        {
            Coins(Make("Catch Thief", typeof(CatchThief)));
            var path = Make("Police").AddComponent<DOTweenPath>();
            // DOTweenPath puts the current local position in front of these points, so the police
            // go from (0,0,0) to (5,0,0) to (5,5,0) over 2 seconds.
            path.wayPoints = new[] { new Vector3(5, 0, 0), new Vector3(5, 5, 0) };
            path.duration = 2;
            Make("TextMeshPro", typeof(TextMeshPro));
            // The siren is already playing when the scene is built, so the escape check shows
            // whether something stopped it.
            Make("police-siren").AddComponent<AudioSource>().Play();
            Make("PanelLOST").transform.localScale = Vector3.zero;
            Make("Canvas");
            Make("SetofParticles");
        };
        scenes["WindChime"] = () =>
        {
            var chimes = Make("ChimeManager").AddComponent<ChimeManager>();
            // Fills the private chimes array with three inactive objects, "Chime 0" to "Chime 2",
            // and then the private pane.
            Serialize(chimes, "chimes", Enumerable.Range(0, 3).Select(i => Hidden(Make("Chime " + i))).ToArray());
            Serialize(chimes, "pane", Make("Pane"));
            Make("TextMeshPro").AddComponent<TextMeshPro>().enabled = false;
        };
        scenes["ScratchPad"] = () =>
        {
            // BGColors receives sprites "pad 0" to "pad 2". The Camera sits at the origin, so
            // screen point (100, 200) maps to world (1, 2, 0).
            Serialize(Make("ScratchPadManager", typeof(DrawLine2D), typeof(Camera)).AddComponent<ScratchPadManager>(), "BGColors", Sprites("pad "));
            Make("black (1)", typeof(SpriteRenderer));
            Make("Can");
        };
    }

    // The coin display, and what obj pays into it.
    static GameObject Coins(GameObject obj)
    {
        // Every activity built with this helper pays 10 coins.
        var product = obj.AddComponent<ProductBeldato>();
        product.coins = 10;
        product.coinManager = Make("Coins", typeof(TextMeshPro), typeof(CoinUIManager)).AddComponent<CoinManager>();
        product.coinManager.txtCoins = product.coinManager.GetComponent<TextMeshPro>();
        product.coinManager.canvasNotEnoughCoins = Hidden(Make("NotEnoughCoins"));
        return obj;
    }

    /// <summary>
    /// A RectTransform is added first, then each listed type, with each Awake run as it is added.
    /// </summary>
    static GameObject Make(string name, params Type[] types) => new GameObject(name, types);

    /// <summary>
    /// An extension, so calls chain. It returns the child, not the parent.
    /// </summary>
    static GameObject In(this GameObject obj, GameObject parent)
    {
        obj.transform.SetParent(parent.transform);
        return obj;
    }

    static GameObject Hidden(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// Three sprites, named name + 0 to name + 2.
    /// </summary>
    static Sprite[] Sprites(string name) => Enumerable.Range(0, 3).Select(i => new Sprite { name = name + i }).ToArray();

    // Fills a [SerializeField] field, as the scene file does.
    public static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// Throws a NullReferenceException when no active object has that name, because GameObject.Find
    /// then gives null.
    /// </summary>
    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// "hidden" covers a deactivated object, one under an inactive parent and one already
    /// destroyed.
    /// </summary>
    static string Shown(string name) => GameObject.Find(name) == null ? "hidden" : "shown";
    static void Say(string line) => Console.WriteLine(line);

    /// <summary>
    /// Each LoadScene removes all objects, so references taken in an earlier scene point at objects
    /// that no longer take part in frames.
    /// </summary>
    public static void Main()
    {
        AddScenes();
        // AddScenes must come first, because LoadScene looks up the builder by name and a missing
        // key throws.
        SceneManager.LoadScene("Policy");
        var policy = Find<Policy>("LetPlay");
        policy.PrivacyPolicy();
        policy.TermsAndCondition();
        policy.LetsPlay();
        // 1.1 seconds is 66 frames of 1/60 s.
        Frames.Run(1.1f);
        Say($"let's play: consent {Advertisements.Instance.userConsent}, scene {SceneManager.activeScene}");
        Find<SatisfyingMainMenu>("BrustconeStars (1)").OnClickPlay();
        Frames.Run(0.6f);
        Say($"play: GDPR {PlayerPrefs.GetInt("GDPR")}, scene {SceneManager.activeScene}");

        SceneManager.LoadScene("PotatoMesher");
        var mesher = Find<PSM_Mob_PotatoMesher>("PotatoMesher");
        // The button "2" is made the selected object before the click handler runs.
        EventSystem.current.currentSelectedGameObject = GameObject.Find("2");
        mesher.OnClickSelectPoop();
        Frames.Run(0.5f);
        Say($"topping {mesher.poopParent.GetComponent<SpriteRenderer>().sprite.name}, coins {Find<TMP_Text>("Coins").text}");
        mesher.OnClickBtnTask2(GameObject.Find("BtnTask2"));
        Say("smasher " + Shown("SmasherParent"));
        mesher.MesherCompleted();
        Frames.Run(0.3f);
        Say("mashed: ending panel scale " + Find<Transform>("EndingPanel").localScale.x);
        mesher.OnClickLoadScene(GameObject.Find("EndingPanel"));
        Say("left to " + SceneManager.activeScene);

        SceneManager.LoadScene("CatchThief");
        Find<CatchThief>("Catch Thief").CatchHim();
        Frames.Run(3);
        Say($"caught: police at {Find<Transform>("Police").localPosition.x}, coins {Find<TMP_Text>("Coins").text}");
        SceneManager.LoadScene("CatchThief");
        Find<CatchThief>("Catch Thief").ThiefEscaped();
        // Run(0) still plays one frame.
        Frames.Run(0);
        Say("escaped: siren playing " + Find<AudioSource>("police-siren").isPlaying);
        var coins = Find<CoinManager>("Coins");
        // Asks for one coin more than the stored balance, which the coin test shows is refused and
        // brings up the NotEnoughCoins notice.
        coins.SubractCoins(PlayerPrefs.GetInt("totalCoins") + 1);
        Say("spend too much: notice " + Shown("NotEnoughCoins"));
        coins.GetComponent<CoinUIManager>().OnClickCloseUI(coins.canvasNotEnoughCoins);
        // The notice is closed first, so the next Shown reports on this spend alone.
        coins.SubractCoins(15);
        Say($"notice {Shown("NotEnoughCoins")}, spend 15: coins {coins.txtCoins.text}");

        SceneManager.LoadScene("WindChime");
        Find<ChimeManager>("ChimeManager").SelectWindChime(1);
        Say("chime 1 " + Shown("Chime 1"));

        SceneManager.LoadScene("ScratchPad");
        var pad = Find<ScratchPadManager>("ScratchPadManager");
        pad.PadColor(2);
        pad.OnClickSetWidth3X();
        // The button stays held for every frame after this; Main never releases it.
        Input.mouseButtons[0] = true;
        for (int x = 0; x < 3; x++)
        {
            // x = 0, 100 and 200 pixels map to world x 0, 1 and 2 at y 2. DrawLine2D adds a point
            // for each frame whose point differs from the last one.
            Input.mousePosition = new Vector3(100 * x, 200, 0);
            Frames.Run(0);
        }
        var line = Find<LineRenderer>("Line");
        Say($"drawn on {Find<SpriteRenderer>("black (1)").sprite.name}: {line.positionCount} points, width {line.widthMultiplier}");
    }
}
