// Stand-in for the ad network behind AdController: nothing is shown; each call prints what an ad
// network would be asked to do.
using UnityEngine;

public class AdController : MonoBehaviour
{
    public void HideBannerForPlaying() => Engine.Print("ad: hide the banner while playing");

    public void AdsForGameOver() => Engine.Print("ad: show the game-over ad");
}
