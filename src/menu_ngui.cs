/*
 * Controls the menu screen. Main stores this object in the static Stobj, so other scripts can
 * message it. Start asks for stage CompNo+1 to be shown. The app-pause handler stops time and
 * hides the ad banner, then shows it again after resuming. Stage selection swaps the visible
 * panels for the loading panel and then starts the load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]/// <summary>
/// Menu_nguiのクラス
public class menu_ngui : MonoBehaviour{

//========================
// variable
//========================
	public static GameObject Stobj;
	public GameObject scroll_ngui;
	public GameObject main_ngui;
	public GameObject loading_ngui;
	public GameObject SNS;
//========================
// function
//========================
	public virtual void Start () {
		if(Application.systemLanguage == SystemLanguage.Japanese){}
		// Saved CompNo 3 sends 4; with no saved value, GetInt returns 0 and 1 is sent.
		Stobj.SendMessage("Stage_replace",PlayerPrefs.GetInt("CompNo")+1,SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Raises the application pause event.
	/// admob実機テスト用暫定処理　処理が止まる可能性あり
	/// </summary>
	/// <returns>The application pause.</returns>
	/// <param name="pause">If set to <c>true</c> pause.</param>
	public virtual IEnumerator OnApplicationPause(bool pause){
		// Ad calls are wrapped in empty catches, so a missing or failing ad manager cannot stop
		// the time scale from changing.
		if (pause) {
			//停止時にバナーを消す
			try {
				AdMobManager.instance.hide();
			} catch (System.Exception) {
			}
			//速度
			Time.timeScale = 0;//適当に値を入れて速度を遅くする
		}else{
			Time.timeScale = 1;//速度を戻す

			// WaitForSeconds runs on scaled time, so the wait only advances because timeScale was
			// set back to 1 just before it.
			yield return new WaitForSeconds(0.5f);//new Wait
			//たまにエラーが発生するためここに書く

			//再開時にバナーを出す
			try {
				AdMobManager.instance.show();
			} catch (System.Exception) {
			}
		}
	}

	public virtual void stage_select0(string str){
		//先にai入れると止まる
		main_ngui.SetActiveRecursively(false);
		// The loading panel is switched on and the other panels off before loading_start is sent,
		// so the loading view is what stays on screen during the load.
		loading_ngui.SetActiveRecursively(true);
		scroll_ngui.SetActiveRecursively(false);
		SNS.SetActiveRecursively(false);
		// loading_start is sent to Stobj, this same menu object, so a component on it with that
		// method receives the scene name.
		Stobj.SendMessage("loading_start",str,SendMessageOptions.DontRequireReceiver);//()の中の文字はナンバーの事stageshort2を使うものとする
	}

	public virtual void scroll_nguiOn(){
		scroll_ngui.SetActiveRecursively(true);
		main_ngui.SetActiveRecursively(false);
	}

	public virtual void scroll_nguiOff(){
		scroll_ngui.SetActiveRecursively(false);
		main_ngui.SetActiveRecursively(true);
	}

	public virtual void Main(){
	Stobj = gameObject;
	}
}
