/*
 * Runs the upgrade page. Open copies screen offsets from MenuManager, shows the page and coin
 * balance, and plays staggered iTween entrance animations on the title, the buttons, the coin
 * display and the status panel. The unlock-all button appears and pulses only while some car has
 * no PlayerPrefs unlock flag. ShowMyVehicles and the next and previous buttons slide the vehicle
 * holder sideways in 20-unit local steps. A rewarded video grants coins and refreshes the label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using RGSK;

public class UpgradePageHandler : MonoBehaviour
{
	public static UpgradePageHandler Instance;

	public GameObject Title;
	public GameObject BackBtn;
	public GameObject vehicleStatusObj;
	public GameObject prevBtn;
	public GameObject nextBtn;
    public GameObject UnlockAll;
    public GameObject CoinsObj;
    public GameObject WatchVideoBtn;

    public GameObject[] AllCars;
    public int SelectedCarIndex;
    public int prevCarIndex;

    public Text coinsTxt;

    public GameObject myVehiclesHolder;
    public bool boatRotate;

    /// <summary>
    /// These are fallback offsets. Open overwrites them with MenuManager's values before any
    /// positions are computed from them.
    /// </summary>
    float OffsetX = 640;
    float OffsetY = 360;
    void Start()
    {
        Debug.Log("Selected car index::" + SelectedCarIndex);
        Debug.Log("Prevcar Index::" + prevCarIndex);
        Debug.Log("Latest vehicle unlocked index is::" + PlayerPrefs.GetInt(MenuManager.LatestVehicleUnlocked));
    }

    public void ShowMyVehicles()
    {
        myVehiclesHolder.SetActive(true);

        // The holder moves 20 units left for each step of the stored index. For example, an index
        // of 3 slides it to local x = -60 after a 0.35 s delay.
        int distance = PlayerPrefs.GetInt(MenuManager.LatestVehicleUnlocked) * 20;
        iTween.MoveTo(myVehiclesHolder.gameObject, iTween.Hash("x", -distance, "time", 0.5f, 
            "delay", 0.35, "islocal", true, "easetype", iTween.EaseType.linear));
    }

  

    public void Open()
	{
         OffsetX = MenuManager.Instance.OffsetX;
         OffsetY = MenuManager.Instance.OffsetY;

        Debug.Log("UpgradePage Open");

		gameObject.SetActive(true);
        coinsTxt.text = StoreManager.GetCoins() + "";
        // Each element's tween is stopped and its transform reset first, so reopening the page
        // replays the entrance from a known state. ScaleFrom grows the element from zero back to
        // the scale set here.
        iTween.Stop(Title);
		Title.transform.localScale = Vector3.one;
		iTween.ScaleFrom(Title, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));

		iTween.Stop(BackBtn);
		iTween.MoveTo(BackBtn, iTween.Hash("y", -50 + OffsetY, "time", 0.5f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.spring));

        iTween.Stop(CoinsObj);
        iTween.MoveTo(CoinsObj, iTween.Hash("y", -20 + OffsetY, "time", 0.5f, "delay", 0.7f, "islocal", true, "easetype", iTween.EaseType.spring));

        iTween.Stop(vehicleStatusObj);
        // The panel is placed 200 units below its target, then springs up to y = -OffsetY. Its x
        // stays at -OffsetX.
        vehicleStatusObj.transform.localPosition = new Vector3(-OffsetX, -200 - OffsetY, 0f); 
		iTween.MoveTo(vehicleStatusObj, iTween.Hash("y", 0 - OffsetY, "time", 0.5f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.spring));

		iTween.Stop(prevBtn);
		// The negative x scale mirrors this button. ScaleFrom animates back to this mirrored
		// scale, not to Vector3.one.
		prevBtn.transform.localScale = new Vector3(-1, 1, 1);
		iTween.ScaleFrom(prevBtn, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));

		iTween.Stop(nextBtn);
		nextBtn.transform.localScale = Vector3.one;
		iTween.ScaleFrom(nextBtn, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.spring));
        
        if (!IsUnlockedAllCars())
        {
            iTween.Stop(UnlockAll);
            UnlockAll.transform.localScale = Vector3.one;
            iTween.ScaleFrom(UnlockAll, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
            // The pulse starts at 1.1 s, after the 0.5 s delay and 0.5 s scale-in end, so the two
            // tweens on UnlockAll don't overlap.
            Invoke("AnimUnlockAll", 1.1f);
        }
        else
        { 
            UnlockAll.SetActive(false);
            // With every car unlocked, the index is set one past the last element of AllCars.
            SelectedCarIndex = AllCars.Length; 
        }

        Debug.Log("------ SelectedCarIndex=" + SelectedCarIndex);
    }

    void AnimUnlockAll()
    {
        iTween.ScaleFrom(UnlockAll, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

    bool IsUnlockedAllCars()
    {
        bool allUnlocked = true;
        for (int i = 0; i < AllCars.Length; i++)
        {           
            // Flag keys count from 1, so AllCars[0] checks suffix 1. A missing key reads as 0 and
            // ends the scan. An empty AllCars returns true.
            if (PlayerPrefs.GetInt("CarsUnlcoked_" + (i + 1).ToString(), 0) == 0)
            {
                allUnlocked = false;
                break;
            }
        }

        return allUnlocked;
    }

    public void NextBtnClick()
    {
        Debug.Log("------ Next SelectedCarIndex=" + SelectedCarIndex);
        iTween.Stop(myVehiclesHolder.gameObject);
        // The target is read from the current position after Stop. A click during a slide
        // therefore moves 20 units from where the holder halted, not from its intended slot.
        iTween.MoveTo(myVehiclesHolder.gameObject, iTween.Hash("x", myVehiclesHolder.transform.localPosition.x - 20, "time", 0.3f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
    }

    public void PrevBtnClick()
    {
        Debug.Log("------ Prev SelectedCarIndex=" + SelectedCarIndex);
        iTween.Stop(myVehiclesHolder.gameObject);
        iTween.MoveTo(myVehiclesHolder.gameObject, iTween.Hash("x", myVehiclesHolder.transform.localPosition.x + 20, "time", 0.3f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
       
    }
    
    public void WatchVideoBtnClick()
    {
        
        MenuPageHandler.Instance.ButtonSFX();
        if (AdManager.instance != null)
        {
            // Coins are added and the label refreshed only when the callback reports success.
            // Nothing happens when AdManager.instance is null.
            AdManager.instance.ShowRewardVideoWithCallback((result) =>
            {
                if (result == true)
                {
                    Debug.Log("-------------- Menu watch video successfull");
                    StoreManager.AddCoins(200);
                    coinsTxt.text = StoreManager.GetCoins() + "";
                    AdManager.instance.ShowToast("Coins Added");
                }
            });
        }
    }

    public void Close()
	{
		gameObject.SetActive(false);
	}
}
