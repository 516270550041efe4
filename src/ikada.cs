/*
 * Moves a raft horizontally toward a goal point and bobs it up and down, stepping its motion in
 * fixed 0.02 second slices inside Update. Start reads the goal from the pingGoal object, and it
 * also stores the configured acceleration and sets the live value to zero. That keeps the raft
 * still until the player's "attack_coli" collider enters its trigger and restores it. While that
 * collider is inside, the player is shifted by the same offset each step so it rides along. Once
 * the raft is within 0.1 units of the goal, it snaps to the goal's x and its speeds are set to
 * zero for good.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// いかだ移動のプレハブクラス
public class ikada : MonoBehaviour{

//========================
// variable
//========================
	public float M_skin;//ikada移動速度
	public float forwardSpeed = 4f;	//ikada移動速度
	public float backwardSpeed = 4f;	//ikada移動速度
	public float UpDownSokudo = 1f;	//ikada縦速度
	public float UpDown = 0.1f;	//ikada縦幅
	public GameObject pingGoal;
	public ParticleSystem particle;

	private Vector3 _ping_goal;
	private Vector3 rvec;
	private Vector3 goal_dir;
	private float MoveSkin = 0;
	private Vector3 defaultPosition;
	private	bool move_stop;
	private float  defaultZ;
	private Vector3 velocity = Vector3.zero;
	private int r_int = 180;
	private	int	r_boo = 3;
	private bool r_interval;
	private int rotate_int;
	private Vector3 movement = Vector3.zero;
	private bool playerColiBoo;
	private float _MoveSkin;

	private float time_update = 0.02f;



//========================
// function
//========================
	///*** Method --- Start Draw ***

	/// <summary>
	/// Use this for initialization.
	/// 最初の一回だけ実行するメソッド
	/// </summary>
	public virtual void Start(){
		// The goal position is copied before the marker is destroyed, so the goal stays fixed at
		// where the marker stood when Start ran.
		_ping_goal = pingGoal.transform.position;
		Destroy(pingGoal);
		defaultZ = transform.position.z;
		// The inspector value is kept in _MoveSkin and the live rate is zeroed; OnTriggerEnter
		// copies it back when the player boards.
		_MoveSkin = M_skin;
		M_skin = 0;
		particle.enableEmission = false;
	}

	/// <summary>
	/// Update this instance.
	/// 更新処理
	/// </summary>
	public virtual void Update(){

		// This is a fixed-step accumulator: each 0.02 seconds of elapsed time runs one pass of the
		// loop body, and any remainder carries over. For example, 0.005 left over plus a 0.033
		// frame gives 0.038, which runs one step and keeps 0.018.
		time_update += Time.deltaTime;
		while ( !( time_update <  0.02f ) ) {	// 0.02秒以上毎に実行する
			time_update -= 0.02f;

		transform.position =new Vector3( transform.position.x,transform.position.y,defaultZ);

		Vector3 movement = Vector3.zero;
		float newY = Mathf.Sin(Time.time * UpDownSokudo);
		goal_dir =( _ping_goal - transform.position).normalized;
		// MoveSkin ramps by M_skin per step toward 1 when the goal lies to the right, or toward -1
		// otherwise. With M_skin 0.25 it goes 0.25, 0.5, 0.75, 1, and is then held at 1.
		if(0 <= goal_dir.x){if(1<=MoveSkin){MoveSkin=1;}else{MoveSkin+=M_skin;}}
		else if(0 >= goal_dir.x){if(-1>=MoveSkin){MoveSkin=-1;}else{MoveSkin-=M_skin;}}
		if(move_stop==true){if( 0.1f >= Mathf.Abs(MoveSkin) ){MoveSkin=0;}else if(0<= MoveSkin){MoveSkin-=M_skin;}else if(0 >= MoveSkin){MoveSkin+=M_skin;}}
		// Positive MoveSkin scales forwardSpeed and negative scales backwardSpeed. At MoveSkin 1
		// and speed 4, the step below moves 4 × 0.02 = 0.08 units.
		if( 0 <= MoveSkin){movement = Vector3.right * forwardSpeed * MoveSkin;}
		else{movement = Vector3.right * backwardSpeed * MoveSkin;}

			//目標地点まで来たか？
			if(Vector3.Distance(_ping_goal,transform.position)<0.1f){
				transform.position=new Vector3(_ping_goal.x,transform.position.y,transform.position.z);
				//現在地点以下進めないようにする
				movement=Vector3.zero;
				// Zeroing the rate and both speeds stops the raft for the rest of its life,
				// because nothing in this class sets them back.
				M_skin = 0;
				forwardSpeed = 0;
				backwardSpeed = 0;
			}

		//乗船時にプレイヤーをikadaに合わせて動かす
		movement.y=newY*UpDown;
		movement *= 0.02f;
		transform.position = transform.position + movement;
		// The player gets the exact same offset so it stays in place relative to the raft while
		// aboard.
		if(playerColiBoo==true){St._player.transform.position=St._player.transform.position+movement;}

		Vector3 temp_posi = particle.transform.position;
		temp_posi.y = -1.435343f;
		particle.transform.position = temp_posi;

		}
	}

	public virtual void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "enemy" ) { print("aa");}
		if(other.gameObject.name == "attack_coli" ) {
			playerColiBoo = true;
			// Boarding restores the acceleration rate saved in Start and turns on the wake
			// particles.
			M_skin = _MoveSkin;
			particle.enableEmission = true;
		}
	}

	public virtual void OnTriggerExit(Collider other) {
		
		if(other.gameObject.name == "attack_coli" ) {
			playerColiBoo = false;
		}
	}

	public virtual void childKan(GameObject obj){
		print(obj);
	}

	public virtual void visible_off(){//不要になった時、親の処理を待ちに変更する
		off();
	}

	/// <summary>
	/// DontRequireReceiver means nothing fails if no component on this object handles enemy_off.
	/// </summary>
	public virtual void off(){//不要になった時、親の処理を待ちに変更する
		gameObject.SendMessage("enemy_off",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main(){}
}
