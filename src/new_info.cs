/*
 * Shows a news dialog at most once every six hours. Start compares the saved "datetime" tick count
 * with the current time. If enough time has passed, it saves a new timestamp, blocks input, marks
 * the game-over menu flag and hides the ad banner; otherwise it destroys itself. The child loader
 * calls new_info_loading_end to clear the flag, restore time and destroy the dialog.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Ngui操作クラスのプレハブクラス
[System.Serializable]
public class new_info : MonoBehaviour{

//========================
// variable
//========================
	//==============
	// post
	//==============
	public static GameObject Stobj;
	public GameObject new_info_loading;
	public GameObject block_collider;
	public UISprite demo;
	public UISprite download;
	
	//==============
	// config
	//==============
	public static string[] str = new string[10];

	// Use this for initialization
	public virtual IEnumerator Start () {
		// The value is a DateTime tick count saved as a string, as written by prefas on first run
		// and by this class.
		long ticks = Convert.ToInt64( PlayerPrefs.GetString ( "datetime" ) );
		// 21600 seconds is six hours. Ticks divided by TicksPerSecond give whole seconds, so 21599
		// seconds since the last save still destroys the dialog.
		if((DateTime.Now.Ticks-ticks)/TimeSpan.TicksPerSecond>=21600){
			
			if(Application.systemLanguage == SystemLanguage.Japanese){
				download.spriteName = "download";
			}else{
				download.spriteName = "download_en";
			}
		block_collider.SetActiveRecursively(true);
		new_info_loading.SetActiveRecursively(true);
		// Saving the time now means a second launch within the window will not show the dialog
		// again.
		PlayerPrefs.SetString("datetime",DateTime.Now.Ticks.ToString());
		PlayerPrefs.Save();
		//両方参照してるのでタイミングをずらす
		yield return new WaitForSeconds(0.1f);
		
		//通常画面が消える前に実行する
		try {
			St.GameOverMenuBoo = true;
		} catch (Exception) {
		}
		
		//admob
		try {
			AdMobManager.instance.hide();
		} catch (Exception) {
		}
		}else{
		Destroy(gameObject);
		}
	}

	public virtual void new_info_loading_end() {
		// This is reached by SendMessage from the child new_info_loading on both success and
		// failure, so it always unblocks input.
		block_collider.SetActiveRecursively(false);
		
		//通常画面が消える前に実行する
		try {
			St.GameOverMenuBoo = false;
		} catch (Exception) {
		}
		
		//ゲームオーバーメニュー非表示
		Time.timeScale=1f;
		PlayerPrefs.SetString("datetime",DateTime.Now.Ticks.ToString());
		PlayerPrefs.Save();
		Destroy(gameObject);
	}


	public virtual void Main(){
	Stobj = gameObject;
	}
}
