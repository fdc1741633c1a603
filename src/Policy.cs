/*
 * Serves a consent screen's buttons: two open policy web pages, and the play button plays a sound,
 * then after one second records ad consent and loads the main menu by name or build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Policy : MonoBehaviour
{
    [SerializeField]
    private int MainMenuSceneNumber;
    [SerializeField]
    private int MainMenuSceneName;
    [SerializeField]
    private bool CallSceneWithName;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("http://www.studio.example/privacy-policy/");
    }

    public void TermsAndCondition()
    {
        Application.OpenURL("http://www.studio.example/terms-and-conditions/");
    }

    public void LetsPlay()
    {
        // Needs an active object named LetPlay with an AudioSource in the scene.
        GameObject.Find("LetPlay").GetComponent<AudioSource>().Play();
        StartCoroutine(PlaySound());
    }

    IEnumerator PlaySound()
    {
        // Delays so the click sound can play before the scene loads.
        yield return new WaitForSeconds(1);
        Advertisements.Instance.SetUserConsent(true);
        if (CallSceneWithName)
        {
            SceneManager.LoadScene("MainMenu");
        }
        else
        {
            SceneManager.LoadScene(MainMenuSceneNumber);
        }
    }
}
