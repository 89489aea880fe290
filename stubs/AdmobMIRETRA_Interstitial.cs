// Stand-in for the AdMob interstitial plug-in: there is no ad network here, so showing an
// interstitial prints a line instead.
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour {

	public void showInterstitial () {
		print ("Interstitial shown");
	}
}
