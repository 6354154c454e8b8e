// A plain stand-in for the ad service, which is not rebuilt: it shows no video and calls back at once.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public static AdManager instance;

	// What the callback reports: the video was watched, unless a test says otherwise.
	public bool videoWatched = true;

	void Awake()
	{
		instance = this;
	}

	public void ShowRewardVideoWithCallback(Action<bool> callback)
	{
		callback(videoWatched);
	}

	public void ShowToast(string message)
	{
		Debug.Log(message);
	}
}
