/*
 * Holds the PlayerPrefs key names as static strings that scripts share. Start does nothing.
 */
using UnityEngine;

public class GameEnums : MonoBehaviour {

	public static string Score			=	"Score";
	public static string LevelsUnlocked	= 	"LevelsUnlockedaaaaaaa";
	/// <summary>
	/// Each BikeN key stores under a name numbered one lower, from bike1data to bike4data.
	/// </summary>
	public static string Bike2UnLocked		= 	"bike1data";
	public static string Bike3UnLocked		= 	"bike2data";
	public static string Bike4UnLocked		= 	"bike3data";
	public static string Bike5UnLocked		= 	"bike4data";
	public static string NoAdsDone		=	"NoAds";
	public static string gplusclicked	=	"gplus";
	public static string TotalUnlockedLevs	=	"TotalUnlockedLevs";
	public static string TotalSCore		=	"TotalSCore";
	public static string SelctedC_VehName	=	"SelctedC_VehName";

	// Use this for initialization
	void Start () {
	
	}
	


}
