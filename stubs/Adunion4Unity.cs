// Stand-in for the ad SDK (Adunion4Unity): it shows no ad and opens no link; each call prints one line.
public class Adunion4Unity {
	public static readonly Adunion4Unity Instance = new Adunion4Unity();

	public void showInterstitialAd(string type) => Say("showInterstitialAd(" + type + ")");
	public void showBannerAd(int position) => Say("showBannerAd(" + position + ")");
	public void linkTo(string type) => Say("linkTo(" + type + ")");
	public void destroy() => Say("destroy()");

	static void Say(string call) => System.Console.WriteLine("Adunion4Unity." + call);
}
