/*
 * Runs a chase scene through objects looked up by name. A catch plays the "Police" DOTweenPath
 * forward, pauses it shortly after, removes "TextMeshPro" after three seconds and calls EarnCoins.
 * An escape stops the path and siren and swaps the canvas for the "PanelLOST" panel.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CatchThief : MonoBehaviour
{
    private bool ChaseTime;
    private Text uiText;
    
    void Start()
    {
        ChaseTime = true;
    }
    
    public void CatchHim(){
        
        GameObject.Find("Police").GetComponent<DOTweenPath>().DOPlayForward();
        
        // The path runs for only 0.1 seconds before this coroutine pauses it, so the police car
        // moves just a short step.
        StartCoroutine(StopCar());
        Destroy(GameObject.Find("TextMeshPro"), 3f);
        GameObject.Find("Catch Thief").GetComponent<ProductBeldato>().EarnCoins();
    }
    IEnumerator StopCar(){
        yield return new WaitForSeconds(0.1f);
         GameObject.Find("Police").GetComponent<DOTweenPath>().DOPause();
    }
    public void ThiefEscaped(){
        print("Escaped");
        
        GameObject.Find("Police").GetComponent<DOTweenPath>().DOKill();
        DOTween.Pause(GameObject.Find("Police").GetComponent<DOTweenPath>());
        GameObject.Find("police-siren").GetComponent<AudioSource>().Stop();
        // A zero duration applies the scale at once, so the lost panel appears immediately while
        // the main canvas shrinks to nothing.
        GameObject.Find("PanelLOST").transform.DOScale(Vector3.one, 0);
        GameObject.Find("Canvas").transform.DOScale(Vector3.zero, 0);
        for (int i = 0; i < GameObject.Find("SetofParticles").transform.childCount; i++)
            {
            }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
