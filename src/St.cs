/*
 * Manages a stage from the object that also holds BGM: public statics carry stage-wide flags and
 * references, and Main fills St._player, St._kamera and St.Languag from the scene once the object
 * first wakes. The other methods answer messages: pause and resume set Time.timeScale and pass
 * music changes to scripts on the same object through SendMessage, while repeat, next stage and
 * menu all load through LoadKan, which first sets timeScale back to 1.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Stのクラス
/// ステージ管理オブジェクトに配置する　BGMと同じオブジェクトに置く
public class St : MonoBehaviour{

//========================
// variable
//========================
	public static GameObject Stobj;
	public static GameObject _player;
	public static GameObject _kamera;
	public static bool EnemyStopBoo;
	public static bool PlayerStopBoo;
	public static bool MoveStopBoo;
	public static bool jumpbutton;
	public static bool sora_jump;
	public static bool muteki_boo;
	public static bool GameOverMenuBoo;
	public static bool Languag;
	public static float St_ScoreInt;
	public static string Ltext;

	public GameObject player;
	public GameObject kamera;
	public GameObject CloudDust;//土煙のプレハブ
	public GameObject PauseMenu;
	public GameObject GameOverMenu;
	public UILabel ScoreLabel;
	public AudioClip RigidFall;//落下音

//========================
// function
//========================
	public virtual void MoveStopKan(bool boo){
		MoveStopBoo = boo;
	}

	public virtual void CloudDustKan2(Vector3 posi){
		Instantiate(CloudDust,posi,transform.rotation);
	}

	public virtual void ScoreKan(string str){
		ScoreLabel.text = str;
	}

	public virtual void GameEndKan(){
		GameOverMenuBoo = true;
		GameOverMenu.SetActiveRecursively(true);
	}

	//ポーズ　BGMのイントロ監視を先に止めてから曲を止める
	public virtual void pause_NeoKan(){
		Time.timeScale = 0;
		PauseMenu.SetActiveRecursively(true);
		SendMessage("BGM_enabled1",false);
		SendMessage("bgm_on1");
	}

	//再開
	public virtual void pause_NeoPlayKan(){
		Time.timeScale = 1;
		PauseMenu.SetActiveRecursively(false);
		SendMessage("bgm_off1");
		SendMessage("BGM_enabled1",true);
	}

	public virtual void repeat_button2(){
		LoadKan(Application.loadedLevelName);
	}

	//ステージのシーン名は番号　クリアした番号を保存して次へ
	public virtual void nextstage_button2(){
		// The stage scene's name must be a number, or int.Parse throws: from scene "1" this stores
		// CompNo 1, saves the prefs at once and loads "2".
		int no = int.Parse(Application.loadedLevelName);
		PlayerPrefs.SetInt("CompNo",no);
		PlayerPrefs.Save();
		LoadKan((no+1).ToString());
	}

	public virtual void menu_button2(){
		LoadKan("menu");
	}

	//ロード前に速度を戻す
	private void LoadKan(string str){
		// Otherwise a load from the pause menu would carry timeScale 0 into the next scene.
		Time.timeScale = 1f;
		Application.LoadLevel(str);
	}

	public virtual void Jump_hit(){
		SendMessage("player_AttackBGM");
	}

	public virtual void RigidFall_BGM1(string str){
		audio.PlayOneShot(RigidFall);
	}

	public virtual void Main(){
		Stobj = gameObject;
		_player = player;
		_kamera = kamera;
		Languag = Application.systemLanguage == SystemLanguage.Japanese;
	}
}
