/*
 * Writes default save data on the first run and then enables loading_auto. When "prefs_data" is
 * still 0, it stores the first-run timestamp, game title, device type, starting ability values,
 * level-up levels and zeroed score, play and gold counters. The title-skip flag and the save
 * happen on every run.
 */
using UnityEngine;


/// <summary>
/// Prefasプラグインソース
[System.Serializable]
public class prefas : MonoBehaviour{

//========================
// variable
//========================
	//title_scriptへ書き出すときの名前
	//Eclipseへ書き出すときの書き出すレベルデザインの名前
	public string gametitle;
	public  bool android;
	private int deviseint;
	public loading_auto loading_auto;
	private float[] ability = new float[4];
	private int[] LevelUp = new int[4];

//========================
// function
//========================

	public virtual void Start () {

		// GetInt returns 0 for a missing key, so this block runs only until prefs_data has been
		// saved as 1.
		if( PlayerPrefs.GetInt ("prefs_data") == 0 ) {
			//TOtalGoldの初期値処理
		//すべて0処理
		PlayerPrefs.SetInt ("prefs_data" ,  1 ) ;
		PlayerPrefs.SetString("datetime",System.DateTime.Now.Ticks.ToString());
		PlayerPrefs.SetString("gametitle",gametitle);
		if(android==true){
			// The device value is read by new_info_loading to pick a store link: 1 when android is
			// checked, 2 otherwise.
			deviseint = 1;
		}else{
			deviseint = 2;
		}
		PlayerPrefs.SetInt("device",deviseint);
	//New CharacterNO
	//main character
		PlayerPrefs.SetInt("CharacterNo",0);
			ability[0]=0.1f;//”はドラゴンへの攻撃力のためのもの
			ability[1]=5f;//クリア時にもらえる金額
			ability[2]=10f;//攻撃間隔を短くする
			ability[3]=10f;//プレイヤーの移動速度を上げるか高さを低くする
			// The values are stored under the keys "ability0" to "ability3", one for each array
			// slot.
			for(var i=0;i<ability.Length;i++){	PlayerPrefs.SetFloat("ability"+i,ability[i]);	}
	//チャージレベル
			LevelUp[0]=1;
			LevelUp[1]=1;
			LevelUp[2]=1;
			LevelUp[3]=1;
			// The starting levels are stored under "LevelUp0" to "LevelUp3", each set to 1.
			for(var a=0;a<LevelUp.Length;a++){	PlayerPrefs.SetInt("LevelUp"+a,LevelUp[a]);	}
	
	//ベストスコア
		PlayerPrefs.SetInt("BestScore",0);//ハイスコアは秒数
	//最新の日時
		PlayerPrefs.SetString("ToDayScore0",System.DateTime.Now.ToString("yyyyMMdd"));
	//最近の日時での最高得点
		PlayerPrefs.SetInt("ToDayScore1",0);
	//プレイ回数
		PlayerPrefs.SetInt("PlayCount",0);
	//トータル所持金
		PlayerPrefs.SetInt("TotalGold",0);
}
	//titleを一回表示すると起動時にTitle演出がスキップされる処理
		PlayerPrefs.SetInt ("TitlePrefs",1);
		// Save runs every start, so the title flag and any first-run defaults are written to disk
		// before loading continues.
		PlayerPrefs.Save();

		// loading_auto is enabled only after the save data exists, so anything it loads can read
		// these keys.
		loading_auto.enabled = true;
	}

	public virtual void Main(){}
}
