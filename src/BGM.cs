/*
 * Plays the stage music and the game's sound effects from one object. Main must run first, because
 * it is the only place the music source is fetched. Start then plays the intro clip once, or goes
 * straight to the looped clip when no intro is set. Update watches the intro, swaps in the loop
 * and then disables itself. Effects use PlayOneShot on the component's audio source, so they layer
 * over the music.
 */
using UnityEngine; 
using System.Collections;

[System.Serializable]
public class BGM : MonoBehaviour {

	 private AudioSource main;
	public AudioClip main_stage01_intro;
	public AudioClip main_stage01_loop;
	public AudioClip EnterBgm;
	public AudioClip paper;
	public AudioClip paper2;
	public AudioClip missOn;
	public AudioClip succesOn;
	public AudioClip ItemOn;
	public AudioClip player_Attack;
	public AudioClip player_jump;
	public AudioClip player_dead;
	public AudioClip EnemyAttack;
	public AudioClip ItemGet;
	public bool ItemBoo;
	public BGM () {
	}
	public virtual void paperKan () {
		audio.PlayOneShot(paper);
	}
	
	public virtual void paperKan2 () {
		audio.PlayOneShot(paper2);
	}

	public virtual void Start () {
		if(main_stage01_intro==null){
			main.clip = main_stage01_loop;
			main.loop = true;
			main.Play();
			// With no intro there is nothing for Update to watch, so it is switched off at once.
			enabled = false;
		}
		else{
			main.clip = main_stage01_intro;
			main.Play();
		}
	}
	/// <summary>
	/// Once the intro has ended, the loop clip plays looped and the watch turns off.
	/// </summary>
	public virtual void Update () {
		// isPlaying is also false while the source is paused, so pausing with bgm_on1 while this
		// check is still enabled switches to the loop clip.
		if( !main.isPlaying ) {
			main.clip = main_stage01_loop;
			main.loop = true;
			main.Play();
			enabled = false;
		}
	}
	/// <summary>
	/// Re-enabling restarts the loop through Update whenever main has stopped or is paused.
	/// </summary>
	public virtual void BGM_enabled1 (bool boo) {
		enabled = boo;
	}
	
	public virtual void OneShotBgm (AudioClip bgm) {
		audio.PlayOneShot(bgm);
	}
	public virtual IEnumerator EnterBgmKan () {
		yield return new WaitForSeconds(0.1F);
		audio.PlayOneShot(EnterBgm);
	}
	
	public virtual void missOnKan () {
		audio.PlayOneShot(missOn);
	}
	
	public virtual void succesOnKan () {
		audio.PlayOneShot(succesOn);
	}
	
	public virtual void ItemOnKan () {
		audio.PlayOneShot(ItemOn);
	}
	
	public virtual void BgmStopKan () {
		main.Stop();
	}
	
	public virtual void bgm_on1 () {
		main.Pause();
	}
	
	public virtual void bgm_off1 () {
		main.Play();
	}
	public virtual void player_AttackBGM () {
		audio.PlayOneShot(player_Attack);
	}
	
	public virtual void player_jumpBGM () {
		audio.PlayOneShot(player_jump);
	}
	
	public virtual void Pdead_bgm () {
		audio.PlayOneShot(player_dead);
	}
	
	public virtual void EnemyAttackKan () {
		audio.PlayOneShot(EnemyAttack);
	}
	
	/// <summary>
	/// ItemBoo blocks repeats for 0.2 s, so a second call inside that window plays nothing.
	/// </summary>
	public virtual IEnumerator ItemGetKan () {
		if(!ItemBoo){
			ItemBoo = true;
			audio.PlayOneShot(ItemGet);
			yield return new WaitForSeconds(0.2f);
			ItemBoo = false;
		}
	}
	
	public virtual void Main () {
		main = GetComponent(typeof(AudioSource)) as AudioSource;
	}
}
