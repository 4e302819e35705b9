// Stand-ins for the ad, cross-promotion and tween services that the scripts use. They are not
// rebuilt: the managers print what was asked of them, and the two namespaces are only imported.
using UnityEngine;

namespace DG.Tweening {
	class Placeholder {
	}
}

namespace UnityEngine.Advertisements {
	class Placeholder {
	}
}

public class AdsInappManager : MonoBehaviour {
	public void showInterstitialAd() { Debug.Log("[ads] interstitial ad asked for"); }
	public void showMoreApps() { Debug.Log("[ads] more apps asked for"); }
	public void showRateUs() { Debug.Log("[ads] rate us asked for"); }
	public void ShowPrivacyPolicy() { Debug.Log("[ads] privacy policy asked for"); }
}

public class CrossPromotion : MonoBehaviour {
	public void showCPIcon() { Debug.Log("[cross-promotion] icon shown"); }
	public void hideCPIcon() { Debug.Log("[cross-promotion] icon hidden"); }
	public void showCPInterstatial() { Debug.Log("[cross-promotion] interstitial asked for"); }
}
