// Stand-in for the ad plug-in (an ad service, not rebuilt): records the player's consent, which the
// host can read, and shows no ads.
public class Advertisements
{
    public static Advertisements Instance = new Advertisements();
    public bool userConsent;
    public void SetUserConsent(bool accept) => userConsent = accept;
}

// The plug-in's namespace, which PSM_Mob_PotatoMesher only names in a using.
namespace UnityEngine.Advertisements { class Unused { } }
