/*
 * Keeps one object alive across scene loads that starts in-app billing, then polls on every second
 * physics step for finished purchases. A finished purchase is saved to PlayerPrefs, and the scene
 * on screen is refreshed or sent a message. It also reports the stored score total to GameCenter
 * and turns on running in the background.
 */
using UnityEngine;

public class GameCenterCS : MonoBehaviour
{
    public static float scoreGame;
    void Start()
    {
        // Without this the object would be destroyed on the next scene load and purchase polling
        // would stop.
        DontDestroyOnLoad(transform.gameObject);
        scoreGame = 0;

        if (!Application.runInBackground)
        {
            Debug.Log("+++BG");
        }
        Application.runInBackground = true;

        InAppBilling.Init();
        InAppBilling.CheckOwnedIntems();
    }

    public static float browserAngle;
    public static float browserLang;
    public static float browserLite;
    public static bool BilingSupported;
    public static bool timeUpdate;


    void FixedUpdate()
    {
        	// Flips on every physics step, so billing is only polled on every second FixedUpdate.
        	timeUpdate = !timeUpdate;

    	if (timeUpdate && !ButtonsTouch.exitAndroidKeyOn)
        {
        	bool PurchaseFullVersionOut = InAppBilling.getPurchaseFullVersionOut();
        	bool PurchaseHelpPackOut = InAppBilling.getPurchaseHelpPackOut();

        	if (PurchaseFullVersionOut)
        	{
        		Debug.Log("PurchaseFullVersionOut ENABLED");

        		InAppBilling.PurchaseRestoreOut();

        		PlayerPrefs.SetFloat("WorldBuyOpen", 20120211);
                PlayerPrefs.Save();

        		// Only reloads the world menu when it is the scene on screen, so the menu is
        		// rebuilt after the unlock is saved.
        		if (Application.loadedLevelName == "__ChooseWorld") Application.LoadLevel("__ChooseWorld");
        	}

        	if (PurchaseHelpPackOut)
        	{
        		Debug.Log("PurchaseHelpPackOut ENABLED");

        		InAppBilling.PurchaseRestoreOut();

        		PlayerPrefs.SetInt("WorldHelpCount", 20);
                PlayerPrefs.Save();

        		// Matches names like "__world1_level3": "__world" at index 0, then "level" at
        		// index 9.
        		if (Application.loadedLevelName.Substring(0, 7) == "__world" && Application.loadedLevelName.Substring(9, 5) == "level")
        		{
	            	GameObject g = GameObject.Find("bgPlane");

	        		if (g)
	        		{
	                	g.SendMessage("OnBuyWorldHelpAndroidOk", "_true");
	            	}
	            }
        	}
        }
    }

    void OnWebBrowserView()
    {
    }

    void OnWebBrowserClose()
    {
    }

    void OnSendScore()
    {

        scoreGame = PlayerPrefs.GetFloat("AllScorePoints");

        // Zero, negative or too-large totals are not reported; only scores above 0 and below
        // 1620000 are sent.
        if (scoreGame > 0 && scoreGame < 1620000)
        {
            GameCenter.ReportScore(scoreGame);
        }
    }

    void OnResetScore()
    {
        GameCenter.ReportScore(0);
    }

    void OnSendUID()
    {
    }

    void OnNativeMessage(string message)
    {
        Debug.Log(message + "    - YAAAAA");
    }

    // The store answers through FixedUpdate's polling when it takes the purchase; when it does not,
    // the level or world screen is told at once, which closes its wait overlay.
    void OnBuyWorldHelp(float worldNum)
    {
        if (!InAppBilling.DummyBuy(false)) GameObject.Find("bgPlane").SendMessage("OnBuyWorldHelpFalse", "_false");
    }

    void OnBuyWorldOpen(float worldNum)
    {
        if (!InAppBilling.DummyBuy(true)) GameObject.Find("bgPlane").SendMessage("OnBuyWorldHelpFalse", "_false");
    }

    void OnRateApp()
    {
    }

}
