/*
 * Main menu. On start it stores GDPR as 1 in PlayerPrefs. Play waits one frame, fires a star burst
 * with its sound, then loads the scroll-snap scene half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SatisfyingMainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("GDPR", 1);            
    }

    public void OnClickPlay()
    {
        StartCoroutine(Stress());
    }

    IEnumerator Stress()
    {
        yield return null;
        GameObject.Find("BrustconeStars (1)").GetComponent<ParticleSystem>().Play();
        GameObject.Find("BrustconeStars (1)").GetComponent<AudioSource>().Play();
        // The half-second pause lets the burst be seen before the scene is replaced.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("FullScreenScrollSnap");
    }
    void Update()
    {
      
    }
}
