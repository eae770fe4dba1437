/*
 * Shows the "main" interstitial ad when the timer expires, and restarts the 30-second countdown on
 * each left mouse click.
 */
using UnityEngine;

public class AdTimerController : MonoBehaviour {
	WTimer timer;

	int limitTime = 30;

	void Start () {
		limitTime = 30;
		timer = new WTimer(limitTime);
	}
	
	void Update () {
		
		if (timer == null)
		{
			Debug.Log("-----> AdTimerController timer is null.");
			limitTime = 30;
			timer = new WTimer(limitTime);
		}

		if (Input.GetMouseButtonDown(0))
		{
			timer.SetTimer(limitTime);
		}
		//超过时间重置
		else if (timer.IsExpired(true))
		{
			MagicSingleton<AdManager>.Instance.ShowInterstitial("main");
    }
  }
}
