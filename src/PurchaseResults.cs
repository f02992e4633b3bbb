/*
 * Handles completed in-app purchases by branching on the product's id, and opens a purchase dialog
 * with a scale animation. Fulfill only logs for most ids; one id also stores an ad-removal flag
 * and hides banner ads.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System;
using UnityEngine.Audio;
using ChartboostSDK;

public class PurchaseResults : MonoBehaviour {
    public GameObject Purhase_Dialogue;
    public GameObject Success_Dialogue;
    public RectTransform Purchase_Dialogue_Anim;

    void Start()
    {
        
    }

    /// <summary>
    /// Fulfillment logic
    /// </summary>
    public void Fulfill( Product product )
    {
        // A null product is ignored without any log.
        if( product != null )
        {
            switch( product.definition.id )
            {
                case "com.melnovia.setone":
                {
                    Debug.Log("You Got Money1!");
                    break;
                }
                case "com.melnovia.settwo":
                {
                    Debug.Log ("You Got Money1!");
                    break;
                }
                case "com.melnovia.setthree":
                {
                    Debug.Log ("You Got Money1!");
                    break;
                }
                case "com.melnovia.setfour":
                {
                    Debug.Log ("You Got Money1!");
                    break;
                }
                case "com.black.wolf.revenge.removeads":
                {
                    Debug.Log ("No ads!!!!");
                    // Save writes the flag to storage immediately, so it persists even if the app
                    // closes right after the purchase.
                    PlayerPrefs.SetInt ("removeAds", 1);
                    PlayerPrefs.Save ();
                    AdNetwork.hideAdmob ();
                    break;
                }
                default:
                    // Any id not matched by a case above ends up here and is only logged.
                    UnityEngine.Debug.Log( String.Format( "Unrecognized productId \"{0}\"", product.definition.id ) );
                    break;
            }


        }

    }
    public void Play_Purchase_Dialogue_Anim(){
        Purhase_Dialogue.SetActive(true);
        // Scales x and y to 1 over 0.4 seconds, with an elastic overshoot near the end.
        iTween.ScaleTo(Purchase_Dialogue_Anim.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
    }
}
