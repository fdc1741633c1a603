// Stand-in for the ad plug-in (an ad service, not rebuilt): records the consent, shows no ads.
public class Advertisements
{
    public static Advertisements Instance = new();
    public bool userConsent;
    public void SetUserConsent(bool accept) => userConsent = accept;
}

namespace UnityEngine.Advertisements { class Unused { } }
