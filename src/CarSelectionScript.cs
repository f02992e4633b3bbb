/*
 * Runs a car selection screen by keeping one entry of CarSelectionCamra active at a time and
 * stepping through them with next and previous buttons. PlayBtn stores the active entry's name in
 * PlayerPrefs, shows a loading image and, after a short delay and an interstitial ad, loads level
 * selection. The mode buttons set static flags that survive scene loads.
 */
using UnityEngine;
using System.Collections;

public class CarSelectionScript : MonoBehaviour {

  
	 
	/// <summary>
	/// Static, so the value survives the scene change; nothing here sets it back to false.
	/// </summary>
	public static bool UseAccel;
	public static bool UseSteerr;
	
	
	public GameObject[] CarSelectionCamra;
	int CurrentcarIndex;
	
	public GameObject Loading_image;
	
	void Awake()
	{
		
		
		}
	// Use this for initialization
	void Start () {
	

		
		CurrentcarIndex = 0;
	}
	
	public void SelectNext()
	{
		
		CurrentcarIndex++;	
		// With three entries, stepping on from index 2 gives 3, so every entry is switched off and
		// the first is shown again.
		if(CurrentcarIndex < CarSelectionCamra.Length)
		{
			CarSelectionCamra[CurrentcarIndex].gameObject.SetActive(true);
			CarSelectionCamra[CurrentcarIndex-1].gameObject.SetActive(false);
	
			
		}
		
		else
		{
			for (int i = 0; i < CarSelectionCamra.Length; i++)
			{
				CarSelectionCamra[i].gameObject.SetActive(false);
				}
			
			CurrentcarIndex = 0;
			
			CarSelectionCamra[CurrentcarIndex].gameObject.SetActive(true);
			 
		}
	}
	
	
	
	public void SelectPrev()
	{
		
		
		// Unlike SelectNext this does not wrap; at index 0 nothing changes.
		if(CurrentcarIndex > 0)
		{
			CurrentcarIndex--;
			
			CarSelectionCamra[CurrentcarIndex].gameObject.SetActive(true);
			
			
			CarSelectionCamra[CurrentcarIndex+1].gameObject.SetActive(false);
			Debug.Log("jhghjk"+CurrentcarIndex);
		}
	}
	
	
	public void PlayBtn()
	{
		
		  Debug.Log("selectedvehicle"+CarSelectionCamra[CurrentcarIndex].gameObject.name);
		
		  
		
	      // The saved value is the GameObject's name, stored under the key SelectedCArs.
	      PlayerPrefs.SetString("SelectedCArs",CarSelectionCamra[CurrentcarIndex].gameObject.name);
		  
		  PlayerPrefs.Save();
		  
		  
		 
		
		
		  
		  
		
		Loading_image.SetActive(true);
		
			   StartCoroutine(delayAds());
		 
		
		}
	
	
	IEnumerator delayAds()
	{
		yield return new WaitForSeconds(.4f);
		
		AdNetwork.Show_Interstitials_Iron_nd_AdMob();
		
		Application.LoadLevel("LevelSelection");
		
		}
	
	
	public void Goes_Free_Mode()
	{
		
		 
		    
		
		
		Application.LoadLevel("LevelSelection");
		
		   Loading_image.SetActive(true);
		
		    UseSteerr = true;
		
		}

  

	
	public void Goes_Career_Mode()
	{
		
		UseAccel = true;
		    
		
		Application.LoadLevel("LevelSelection");
		
		Loading_image.SetActive(true);
		
		}
	
	
	
	
	public void Goes_Butten()
	{
		
		Application.LoadLevel("LevelSelection");
		
		Loading_image.SetActive(true);
		}
	
	
	
	 public void Back_Btn()
	{
		
		Application.LoadLevel("MAinMenu");
		 
		  
		
		}
	
	
	
	
}
