/*
 * Relays movement, ground contact, grab, push and death state into Animator parameters. Update is
 * off until dead() turns it on. From then on, it waits for the "isground" parameter to become
 * true, sends "dead_kan" to the parent once, and turns itself off again.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Player_animator plugin.
/// Playerのanimatorを制御するテンプレ
public class player_animator : MonoBehaviour{

//========================
// variable
//========================
	//parameter
	private Animator animator;
	private float moX;
	private bool isboo;
	
//========================
// function
//========================
	// Use this for initialization
	public virtual void Start () {
		animator = GetComponent<Animator>() ;
		// Update only matters after death, so it stays off until dead() enables it.
		enabled = false;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Once enabled, the first frame that sees the ground sends dead_kan a single time, because
		// the component disables itself right after.
		if(animator.GetBool("isground")==true){
			transform.parent.gameObject.SendMessage("dead_kan",SendMessageOptions.DontRequireReceiver);
			enabled = false;
		}
	}
	
	public virtual void movex(float x){
		moX = x;
		animator.SetFloat("movex", x);
	}
	public virtual void movey(float y){
		animator.SetFloat("movey", y);
	}
	
	public virtual void isground(bool boo){
		isboo = boo;
		//isgroundがtrueなら地面に接触している
		animator.SetBool("isground", boo);
		
	}

	public virtual void push(bool boopush){
		//stが当たったらtrueそれ以外false
		animator.SetBool("push", boopush);
	}

	public virtual void cach(){
		animator.SetBool("cach", true);
	}

	public virtual void release(){
		animator.SetBool("cach", false);
	}

	public virtual void dead(bool deadboo){
		// The boolean argument is ignored; any call turns on the ground watch in Update.
		enabled = true;
	}

	public virtual void dead_ani(){
		// Every movement and state parameter is cleared before "dead" is set, so no other
		// animation state competes with it.
		animator.SetBool("cach", false);
		animator.SetFloat("movex", 0);
		animator.SetFloat("movey", 0);
		animator.SetBool("isground", false);
		animator.SetBool("push", false);
		animator.SetBool("dead", true);
	}
		
	public virtual void Main(){}
}
