using UnityEngine;

public class gameEnum : MonoBehaviour {

	/// <summary>
	/// These are PlayerPrefs key strings. Renaming one leaves saved progress under the old key
	/// unread.
	/// </summary>
	public static string Score			=	"Score";
	public static string LevelsUnlocked	= 	"LevelsUnlockedaaaaaaa";
	public static string Truck2UnLocked	= 	"bike1data";
	public static string Truck3UnLocked	= 	"bike2data";
	public static string Truck4UnLocked	= 	"bike3data";
	public static string Truck5UnLocked	= 	"bike4data";
	public static string NoAds			=	"NoAds";
	public static string gplusclicked	=	"gplus";

	// Use this for initialization
	void Start () {
	
	}
	


}
