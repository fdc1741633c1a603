/*
 * Tests each scene with xUnit. Every test rebuilds the builder table, loads one scene, plays a
 * frame, then calls click handlers and Frames.Run and asserts on objects found by name.
 * PlayerPrefs, Advertisements.Instance and the object list are static, so state carries across
 * tests and across Main. Tests therefore read totalCoins first and assert against that baseline,
 * and they reset the flags they check.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Example;

public class GameTests
{
    /// <summary>
    /// Run(0) plays one frame, so every behaviour's Start has run before the object is returned.
    /// </summary>
    static T Load<T>(string scene, string name)
    {
        AddScenes();
        SceneManager.LoadScene(scene);
        Frames.Run(0);
        return Find<T>(name);
    }

    static Vector3 Scale(string name) => Find<Transform>(name).localScale;
    static Sprite SpriteOf(GameObject obj) => obj.GetComponent<SpriteRenderer>().sprite;
    /// <summary>
    /// A missing key gives 0, so the baseline is 0 only when nothing has earned coins yet.
    /// </summary>
    static int Coins => PlayerPrefs.GetInt("totalCoins");

    [Fact]
    public void ConsentScreenLinksAndLetsPlay()
    {
        var policy = Load<Policy>("Policy", "LetPlay");
        policy.PrivacyPolicy();
        Assert.Equal("http://www.studio.example/privacy-policy/", Application.openedURL);
        policy.TermsAndCondition();
        Assert.Equal("http://www.studio.example/terms-and-conditions/", Application.openedURL);
        // Consent is cleared first, because the static instance may already hold true from Main or
        // another test.
        Advertisements.Instance.SetUserConsent(false);
        Serialize(policy, "MainMenuSceneNumber", 2);
        policy.LetsPlay();
        // After 54 frames the sound is playing but consent is still false. Six more frames, 60 in
        // all, set consent and change the scene, so the delay ends between frames 55 and 60.
        Frames.Run(0.9f);
        Assert.True(Find<AudioSource>("LetPlay").isPlaying && !Advertisements.Instance.userConsent);
        Frames.Run(0.1f);
        Assert.True(Advertisements.Instance.userConsent && SceneManager.activeScene == "FullScreenScrollSnap");
    }

    [Fact]
    public void MainMenuPlaysIntoTheSelector()
    {
        // Reset to 0, so reading 1 afterwards proves OnClickPlay stored it.
        PlayerPrefs.SetInt("GDPR", 0);
        Load<SatisfyingMainMenu>("MainMenu", "BrustconeStars (1)").OnClickPlay();
        // 30 frames show the effects with the scene unchanged. The change comes within the next 6.
        Frames.Run(0.5f);
        Assert.True(PlayerPrefs.GetInt("GDPR") == 1 && Find<ParticleSystem>("BrustconeStars (1)").isPlaying && Find<AudioSource>("BrustconeStars (1)").isPlaying);
        Frames.Run(0.1f);
        Assert.Equal("FullScreenScrollSnap", SceneManager.activeScene);
    }

    [Fact]
    public void CoinsAreEarnedSpentOrRefused()
    {
        var coins = Load<CoinManager>("CatchThief", "Coins");
        // The expected balance builds on whatever totalCoins already holds.
        int balance = Coins + 10;
        coins.AddCoins(10);
        Assert.Equal(balance.ToString(), coins.txtCoins.text);
        // One coin more than the balance is refused. The notice is checked through activeSelf, and
        // the balance is left as it was.
        Assert.False(coins.SubractCoins(balance + 1));
        Assert.True(coins.canvasNotEnoughCoins.activeSelf && Coins == balance);
        coins.GetComponent<CoinUIManager>().OnClickCloseUI(coins.canvasNotEnoughCoins);
        Assert.False(coins.canvasNotEnoughCoins.activeSelf);
        // Spending exactly the balance succeeds and shows "0", so an equal amount passes the
        // check.
        Assert.True(coins.SubractCoins(balance) && coins.txtCoins.text == "0");
    }

    [Fact]
    public void PickingAToppingDressesTheHoles()
    {
        var mesher = Load<PSM_Mob_PotatoMesher>("PotatoMesher", "PotatoMesher");
        int coins = Coins;
        EventSystem.current.currentSelectedGameObject = GameObject.Find("2");
        mesher.OnClickSelectPoop();
        // 48 frames are enough for a 0.3 s scale tween, which takes 18.
        Frames.Run(0.8f);
        // Index 2 picks element 2 of both sprite arrays, for holes[3] ("Hole (4)") and holes[4]
        // ("Hole (5)"), and the topping parent gets the Image sprite of button "2".
        Assert.Equal((2, mesher.spriteRightSmash[2], mesher.spriteStraithSmash[2], Find<Image>("2").sprite, coins + 10),
            (GameManager.Instance.poopIndex, SpriteOf(mesher.holes[3]), SpriteOf(mesher.holes[4]), SpriteOf(mesher.poopParent), Coins));
        Assert.True(GameObject.Find("Topping(Clone)") == null && Scale("BtnNext") == Vector3.one);
    }

    [Fact]
    public void MashingStartsEndsAndLeaves()
    {
        var mesher = Load<PSM_Mob_PotatoMesher>("PotatoMesher", "PotatoMesher");
        var process = mesher.smasherActivityParent.GetComponent<PotatoMesherManager>();
        var button = GameObject.Find("BtnTask2");
        mesher.OnClickBtnTask2(button);
        Frames.Run(0.5f);
        // After 30 frames the button's collider is off and its scale is back at zero.
        Assert.False(button.GetComponent<BoxCollider>().enabled || button.transform.localScale != Vector3.zero);
        // SmasherParent is checked through activeSelf because it was built inactive.
        Assert.True(mesher.smasherParent.activeSelf && process.isBeginProcess && process.GetComponent<Animator>().state == "Idle");

        mesher.MesherCompleted();
        Frames.Run(0.3f);
        Assert.False(process.isBeginProcess || process.GetComponent<BoxCollider>().enabled);
        // Every one of the five holes has its collider and physics on, and its _2dxFX_Jelly
        // component has been destroyed.
        Assert.All(mesher.holes, hole => Assert.True(hole.GetComponent<PolygonCollider2D>().enabled && hole.GetComponent<Rigidbody2D>().simulated && hole.GetComponent<_2dxFX_Jelly>() == null));
        // Transform.Find walks the path whether objects are active or not, so it reaches the mask
        // and shows its SpriteMask removed.
        Assert.Null(process.transform.Find("SmasherParent/Holes/HoleMask (5)").GetComponent<SpriteMask>());
        Assert.True(Scale("EndingPanel") == Vector3.one && Find<ParticleSystem>("TaskParticles").isPlaying && mesher.rays.activeSelf && GameObject.Find("HintSmasher") == null);
        Assert.Same(SoundManagerPotatoMesher.instance.cheering, mesher.GetComponent<AudioSource>().clip);

        // No frame is run afterwards, so the scene must change within the click itself.
        mesher.OnClickLoadScene(GameObject.Find("EndingPanel"));
        Assert.Equal("FullScreenScrollSnap", SceneManager.activeScene);
    }

    [Fact]
    public void CatchingOrLosingTheThief()
    {
        // The baseline is read before loading, and earning adds the 10 that Coins gives
        // ProductBeldato.
        int coins = Coins;
        var thief = Load<CatchThief>("CatchThief", "Catch Thief");
        thief.CatchHim();
        var police = Find<Transform>("Police");
        Frames.Run(0.1f);
        var stopped = police.localPosition;
        Frames.Run(2.9f);
        // On the first leg x is 5·(2k), and k grows by 1/120 a frame, so x gains 1/12 a frame. The
        // range 0.3 to 0.6 allows about 4 to 7 frames of motion before the police stopped.
        Assert.InRange(stopped.x, 0.3f, 0.6f);
        // 174 more frames leave the police where they were.
        Assert.True(police.localPosition == stopped && GameObject.Find("TextMeshPro") == null && Coins == coins + 10);

        thief = Load<CatchThief>("CatchThief", "Catch Thief");
        thief.ThiefEscaped();
        // Catching after the escape must not start the chase: the police stay at the origin.
        thief.CatchHim();
        Frames.Run(0.1f);
        Assert.False(Find<AudioSource>("police-siren").isPlaying);
        Assert.Equal((Vector3.one, Vector3.zero, Vector3.zero), (Scale("PanelLOST"), Scale("Canvas"), Find<Transform>("Police").localPosition));
    }

    [Fact]
    public void PickingAChimeShowsIt()
    {
        Load<ChimeManager>("WindChime", "ChimeManager").SelectWindChime(1);
        Assert.True(GameObject.Find("Chime 1") != null && Find<TextMeshPro>("TextMeshPro").enabled);
        // ?? returns whichever object is found first, so the check fails if either Chime 0 or Pane
        // is still active.
        Assert.Null(GameObject.Find("Chime 0") ?? GameObject.Find("Pane"));
        // After 180 frames the text object is no longer found.
        Frames.Run(3);
        Assert.Null(GameObject.Find("TextMeshPro"));
    }

    [Fact]
    public void TheScratchPadDrawsOnceAColourIsPicked()
    {
        var pad = Load<ScratchPadManager>("ScratchPad", "ScratchPadManager");
        Input.mouseButtons[0] = true;
        Input.mousePosition = new Vector3(100, 200, 0);
        Frames.Run(0);
        // With the button held but no colour picked, DrawLine2D makes no line.
        Assert.Null(GameObject.Find("Line"));
        pad.PadColor(1);
        pad.OnClickSetWidth2X();
        Frames.Run(0);
        Input.mousePosition = new Vector3(300, 200, 0);
        Frames.Run(0);
        Input.mouseButtons[0] = false;
        var line = Find<LineRenderer>("Line");
        Assert.True(Find<SpriteRenderer>("black (1)").sprite.name == "pad 1" && GameObject.Find("Can") == null);
        // Width 0.1 is twice DrawLine2D's default of 0.05. Screen x 100 and 300 at y 200 map to
        // world (1, 2, 0) and (3, 2, 0).
        Assert.Equal((0.1f, new Vector3(1, 2, 0), new Vector3(3, 2, 0)), (line.widthMultiplier, line.GetPosition(0), line.GetPosition(1)));
    }
}
