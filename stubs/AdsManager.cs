// A plain stand-in for the ad service: it prints each call and shows no ad.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void ShowAdmobInterstitial() { Engine.Print("ad: ShowAdmobInterstitial (stand-in, no ad shown)"); }

    public void PauseAndExitNoButtonFnWithoutChartboost() { Engine.Print("ad: PauseAndExitNoButtonFnWithoutChartboost (stand-in, no ad shown)"); }
}
