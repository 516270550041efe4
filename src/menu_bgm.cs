/*
 * Plays menu music as an optional intro clip followed by a looping clip on this object's
 * AudioSource. Main has to assign that source before Start runs.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Menu_bgmのクラス
public class menu_bgm : MonoBehaviour{

//========================
// variable
//========================
	private AudioSource main;

	public AudioClip MenuBgm_intro;
	public AudioClip MenuBgm_loop;

//========================
// function
//========================
	public virtual void Start () {
		// Without an intro clip, the loop plays right away and Update is switched off, since it
		// has nothing left to do.
		if(MenuBgm_intro == null){
		main.clip =	MenuBgm_loop;
		main.loop = true;
		main.Play();
		enabled = false;
		}else{
		main.clip =	MenuBgm_intro;
		main.Play();
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		// When the intro ends, the loop clip takes over, and the component disables itself so this
		// happens only once.
		if( !main.isPlaying ) {
		main.clip =	MenuBgm_loop;
		main.loop = true;
		main.Play();
		enabled = false;
		}
	}

	public virtual void bgm_on1(){}
	public virtual void bgm_off1(){}

	public virtual void Main(){
	main = GetComponent( typeof( AudioSource ) ) as AudioSource ;
	}
}
