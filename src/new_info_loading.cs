using UnityEngine;
using System.Collections;


/// <summary>
/// New_info_loadingのクラス
[System.Serializable]
public class new_info_loading : MonoBehaviour{

	//========================
	// New_info_loading variable
	//========================
	public GameObject new_info_loading_img;
	public GameObject ngui_button;
	
	private Texture2D texture;
	private Texture2D texture1;
	private Texture2D texture2;
	private Texture2D texture3;
	private float t_height;
	private float t_width;
	private float posiX;
	private float posiY;
	private string[] str = new string[10];
	private string url;
	
	//テクスチャ初期化処理
	private string TexTxt2;
	private string TexTxt3;
	//表示中のテクスチャ番号
	private int TxCount = 1;
	private float loopint = 1f;
	
	public virtual IEnumerator Start () {
		// The component stays disabled, so OnGUI draws nothing, until the first image has loaded.
		enabled = false;
		new_info_loading_img.SetActiveRecursively(true);
		var www = new WWW("http://fenleto.example/_new/index.txt");
		yield return www;
		if(!string.IsNullOrEmpty(www.error )){
			transform.parent.gameObject.SendMessage("new_info_loading_end",SendMessageOptions.DontRequireReceiver);
		}else{
			// Each line is one entry; indexes 1 to 8 are read below and by the button handlers.
			str = www.text.Split('\n');
			// Index 8 is read next, so a list with fewer than nine lines is treated as having
			// nothing to show.
			if(9 > str.Length){
				transform.parent.gameObject.SendMessage("new_info_loading_end",SendMessageOptions.DontRequireReceiver);
			}else{
				if(PlayerPrefs.GetString("gametitle") == str[8]){
					transform.parent.gameObject.SendMessage("new_info_loading_end",SendMessageOptions.DontRequireReceiver);
				}else{
					WWW imgWWW = null;
					if(Application.systemLanguage == SystemLanguage.Japanese){
						imgWWW = new WWW(str[2]);
					}else{
						imgWWW = new WWW(str[1]);
					}
					
					
					yield return imgWWW;
					if(!string.IsNullOrEmpty(imgWWW.error )){
						transform.parent.gameObject.SendMessage("new_info_loading_end",SendMessageOptions.DontRequireReceiver);
					}else{
						enabled = true;
						texture = imgWWW.texture;
						texture1 = imgWWW.texture;
						// The image is a square half the screen height, centred horizontally, 5
						// percent from the top. On 1280×720 it is 360 square at x 460, y 36.
						t_height = Screen.height*0.5f;
						t_width = t_height;
						posiX = Screen.width/2-t_width/2	;
						posiY = Screen.height*0.05f;
						StartCoroutine(LoopwatchKan());
					}
				}
			}
		}
		// These lines run after every branch above, including the early-close paths, so the
		// spinner is always hidden and the buttons shown.
		new_info_loading_img.SetActiveRecursively(false);
		ngui_button.SetActiveRecursively(true);
		// The second and third images are fetched after the first, so the cycle falls back to
		// texture1 until they arrive.
		StartCoroutine(image2());
	}
	
	public virtual IEnumerator image2(){
		WWW imgWWW2=null;
		WWW imgWWW3=null;
		if(Application.systemLanguage == SystemLanguage.Japanese){
			imgWWW2 = new WWW("http://fenleto.example/_private/image/unity_new_ja2.png");
			yield return imgWWW2;
			texture2 = imgWWW2.texture;
			imgWWW3 = new WWW("http://fenleto.example/_private/image/unity_new_ja3.png");
			yield return imgWWW3;
			texture3 = imgWWW3.texture;
			
		}else{
			imgWWW2 = new WWW("http://fenleto.example/_private/image/unity_new2.png");
			yield return imgWWW2;
			texture2 = imgWWW2.texture;
			imgWWW3 = new WWW("http://fenleto.example/_private/image/unity_new3.png");
			yield return imgWWW3;
			texture3 = imgWWW3.texture;
		}
	}
	
	
	public virtual void OnGUI (){
		GUI.depth = 1;
		Rect r = new Rect (posiX,posiY,t_width,t_height);
		
		GUI.DrawTexture(r, texture);
	}
	
	/// <summary>
	/// Each call waits loopint seconds, swaps the texture and starts the next wait, so the rotation
	/// runs for as long as this object lives.
	/// </summary>
	public virtual IEnumerator LoopwatchKan(){
		yield return new WaitForSeconds(loopint);
		yieldKan();
	}

	public virtual void yieldKan(){
		// Starting from 1, the counter goes 2, 3, then resets to 0, so the next call shows image
		// 1. The cycle is therefore 2, 3, 1, and so on.
		TxCount ++;
		switch(TxCount){
		case 1:texture = texture1;break;
		case 2:if(texture2){texture = texture2;}else{texture = texture1;};break;
		case 3:if(texture3){texture = texture3;}else{texture = texture1;};TxCount = 0;break;
		}
		StartCoroutine(LoopwatchKan());
	}

	public virtual void new_info_demo(){
		if(Application.systemLanguage == SystemLanguage.Japanese){
			url = str[6];
		} else{
			url = str[5];
		}
		Application.OpenURL(url);
	}


	public virtual void new_info_download(){
		// The "device" value comes from prefas (1 or 2), with 0 as GetInt's default when none is
		// saved. Any other value leaves url as it was.
		if (PlayerPrefs.GetInt("device") == 0){
			url = str[7];
		} else if (PlayerPrefs.GetInt("device") == 1){
			url = str[3];
		} else if (PlayerPrefs.GetInt("device") == 2){
			url = str[4];
		}
		Application.OpenURL(url);
	}

	public virtual void Main(){}
}
