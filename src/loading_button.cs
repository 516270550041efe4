/*
 * Loads a scene by name or build index from a UI button. Debug builds load it at once. Other
 * builds load it in the background, grow an optional progress bar in Update, and let the scene
 * activate once loading reaches 90 percent.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Loadingクラス
public class loading_button : MonoBehaviour{

//========================
// variable
//========================
	private float Max;
	private AsyncOperation ao;
	private float Min;
	private bool plogress;
	private bool up_start = false;
	public GameObject plogress_obj ;
	private string str;

//========================
// function
//========================
	/// <summary>
	/// Loadings the start.
	/// NGUIボタンで実行する引数はshortもしくはnull
	/// </summary>
	/// <param name="str">String.</param>
	public virtual void loading_start(string str){
		// Update drives both the bar and the activation, so the component has to be enabled even
		// if it was turned off.
		enabled = true;	//コードが止まっていたときに書き出す

		// Time.timeScale carries over between scenes, so normal speed is restored before the next
		// scene starts.
		Time.timeScale=1f;
		//開発中は待ち時間なしのロード
		if(Debug.isDebugBuild==true){
		Application.LoadLevel(str);}
		//リリース
		else{
		if(plogress_obj == null){//nullならそのままロードする
			ao = Application.LoadLevelAsync(str);		// シーンをロードする
			ao.priority = 0;
			// With activation held back, progress stops at 0.9 until Update sets
			// allowSceneActivation to true.
			ao.allowSceneActivation = false;
			up_start = true;
		}else{//プログレスバーが設定されている場合
		// Max is the bar's full x scale and Min is 10 percent of it; the bar starts at Min.
		Max = plogress_obj.transform.localScale.x;//最大値を記録する
		Min =  plogress_obj.transform.localScale.x*0.1f;
		Vector3 scale = plogress_obj.transform.localScale;
		scale.x =  plogress_obj.transform.localScale.x*0.1f ;//だいたいの初期値にする
		plogress_obj.transform.localScale = scale;
		ao = Application.LoadLevelAsync(str);		// シーンをロードする
		ao.priority = 0;
		ao.allowSceneActivation = false;		// シーンのロードが完了してもシーンのアクティベートを行わない Ａが押されたらにする処理ならこれを追加する
		plogress=true;
		up_start = true;
		}
		}
	}

	/// <summary>
	/// Loadings the start int.
	///  NGUIボタンで実行する引数はint型で
	/// </summary>
	/// <param name="index">Scene index.</param>
	public virtual void loading_start_int(int index){
		// Same flow as loading_start, but it identifies the scene by build index instead of by
		// name.
		enabled = true;	//コードが止まっていたときに書き出す

		Time.timeScale=1f;
		//開発中は待ち時間なしのロード

		if(Debug.isDebugBuild==true){
			Application.LoadLevel(index);}
		//リリース
		else{
			if(plogress_obj == null){//nullならそのままロードする
				ao = Application.LoadLevelAsync(index);		// シーンをロードする
				ao.priority = 0;
				ao.allowSceneActivation = false;
				up_start = true;
			}else{//プログレスバーが設定されている場合
				Max = plogress_obj.transform.localScale.x;//最大値を記録する
				Min =  plogress_obj.transform.localScale.x*0.1f;
				Vector3 scale = plogress_obj.transform.localScale;
				scale.x =  plogress_obj.transform.localScale.x*0.1f ;//だいたいの初期値にする
				plogress_obj.transform.localScale = scale;
				ao = Application.LoadLevelAsync(index);		// シーンをロードする
				ao.priority = 0;
				ao.allowSceneActivation = false;		// シーンのロードが完了してもシーンのアクティベートを行わない Ａが押されたらにする処理ならこれを追加する
				plogress=true;
				up_start = true;
			}
		}
	}


	/// <summary>
	/// Update this instance.
	/// 更新処理
	/// </summary>
	public virtual void Update () {//ロードした時、プログレスバーが進むUpdateと／ロードが終わったときにロードしているシーンをアクティブシーンにするUpdateが実行される

		if(up_start == true){//上の関数を通した時点でstartする処理

		if(plogress==true){
			Vector3 scale = plogress_obj.transform.localScale;
			// Scale is Max × progress + Min. With Max 2, progress 0.45 gives 1.1, and progress 0.9
			// gives 2.0, so the bar is exactly full when loading pauses.
			scale.x=Max*ao.progress+Min;
			plogress_obj.transform.localScale = scale;
		}

		//読込が90％を過ぎたら
		if (ao.progress >= 0.9f){			// ロード完了ならば、
				ao.allowSceneActivation = true;		// ロードした先が自動的にスタートする
		}

		}
	}

	public virtual void Main(){}
}
