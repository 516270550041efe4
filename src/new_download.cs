using UnityEngine;

[System.Serializable]/// <summary>
/// New_downloadのクラス
public class new_download : MonoBehaviour{

//========================
// variable
//========================
	public GameObject new_info;
//========================
// function
//========================
	public virtual void OnClick () {//イベントのデータを受け取りたい場合は( corsor pt,int wheelDelta )のような形でnguiの関数を生成し、ここで(GameObject corsor, Vector2 pt, int wheelDelta)と、引数を受け取る
		// Reaches new_info_download on any component of new_info, which picks a link by the device
		// pref.
		new_info.SendMessage("new_info_download",SendMessageOptions.DontRequireReceiver); 
	}

	public virtual void Main(){}
}
