/*
 * Runs the player's scoring, enemy spawning, menu buttons and shooting turns. Start picks the
 * shooting clip from the store flags and the hall count from preferences, and records the starting
 * position. In the levels test2 to test5, each frame adds score at a rate set by halls. After
 * every posizioneSpawn units of x–z travel, it broadcasts a random value to the spawner's
 * spawnEnemy, but only while the spawn flag is set. Other scripts write counters such as points,
 * coin and palline.
 */
using UnityEngine;

[System.Serializable]
public class running : MonoBehaviour {

	public float PlatformSpeed;

	public float angle;
	public Vector3 axis = new Vector3 (0, 1, 0);

	public GameObject fionda;

	public Camera mainCamera;

	public bool sparo = true;

	public Vector2 posizioneA;
	public Vector2 posizioneB;
	public float posizioneSpawn;
	public GameObject spawner;
	
	public int aumentoPunti = 0;
	public int points;
	public int halls ;
	
	public GameObject pausaBut;
	public GameObject pausaMenu;
	
	public GameObject gameoverMenu;
	
	public GameObject credits3;
	public GameObject credits4;
	
	//Bonus
	public int matita;
	public int penna;
	public int libro;
	public int quaderno;
	public int panino;
	public int palline;
	public int squadretta;
	
	public int coin;
	public Transform coinsTransform;
	
	public UnityScript.Lang.Array matitaBool = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array pennaBool = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array libroBool = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array quadernoBool = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array paninoBool = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array squadrettaBool = new UnityScript.Lang.Array();
	
	public int biggerElement = 0;
	public bool interr = false;
	public bool interr2;
	
	public AudioClip audioSputa;
	public AudioClip audioBottoni;

	
	public float maxVel = 20;
	
	public bool mobile = false;
	
	public GameObject animationPlayerMesh;
	public GameObject animation2PlayerMesh;
	public GameObject reflectedPlayerMesh;
	

	
	public bool spawn = true;
	
	public GameObject reflected2PlayerMesh;
	
	//COINGUI
	public GameObject coinstoreMenu;

	public AudioClip audioFionda1;
	public AudioClip audioFionda2;
	public AudioClip audioFionda3;
public AudioClip audioFionda4;

	public void Awake() {
 		// Score in Update grows per frame, so its pace follows this requested frame rate.
 		Application.targetFrameRate = 60;
 }
	
public void Start () {
	// Later checks override earlier ones. For example, with 2shooterstore and 3shooterstore set to
	// 1 and 4shooterstore set to 0, only the third check passes and audioFionda3 is used.
	if (PlayerPrefs.GetInt("2shooterstore") == 0 && PlayerPrefs.GetInt("3shooterstore") == 0 && PlayerPrefs.GetInt("4shooterstore") == 0)
			audioSputa = audioFionda1;
			
	if (PlayerPrefs.GetInt("2shooterstore") == 1 && PlayerPrefs.GetInt("3shooterstore") == 0 && PlayerPrefs.GetInt("4shooterstore") == 0)
			audioSputa = audioFionda2;
			
	if (PlayerPrefs.GetInt("3shooterstore") == 1 && PlayerPrefs.GetInt("4shooterstore") == 0) 
			audioSputa = audioFionda3;
			
	if (PlayerPrefs.GetInt("4shooterstore") == 1 )
			audioSputa = audioFionda4;
	
	// A saved halls of 0, which is also what an unset key reads as, starts a fresh run at
	// startHall; a positive value resumes from it.
	if (PlayerPrefs.GetInt("halls") == 0){
		halls = PlayerPrefs.GetInt("startHall");
	}
	
	if (PlayerPrefs.GetInt("halls") > 0){
		halls = PlayerPrefs.GetInt("halls");
	}

			posizioneA = new Vector2(this.gameObject.transform.position.x,this.gameObject.transform.position.z);
	}

	public void Update(){
		
		// Slides coinsTransform along x to the coin count, one unit per coin.
		Vector3 coinsPosition = coinsTransform.position;
		coinsPosition.x = coin;
		coinsTransform.position = coinsPosition;

		
		Ray ray = mainCamera.ScreenPointToRay (Input.mousePosition);
    	RaycastHit hit;
    	if (Input.GetMouseButtonDown(0) && Physics.Raycast (ray, out hit, 1000)) {
    		if(hit.collider.tag == "pausa"){
				audio.clip = audioBottoni;
				audio.Play();
    			Time.timeScale = 0;
    			pausaMenu.SetActiveRecursively(true);
    			pausaBut.active = false;
    			
    		}
    	}
    	
		if (Application.loadedLevelName == "test2" || Application.loadedLevelName == "test3" || 
			Application.loadedLevelName == "test4" || Application.loadedLevelName == "test5" ) {
		
			// Each time this frame counter reaches 80 minus halls while unpaused, 10 points are
			// added. With halls at 30 that happens every 50 frames, and at 79 or more it happens
			// on every frame.
			aumentoPunti += 1;
			if (aumentoPunti >= (80 - halls) && Time.timeScale > 0) {
			aumentoPunti = 0;
			points += 10;
			}
			
			posizioneB = new Vector2(this.gameObject.transform.position.x,this.gameObject.transform.position.z);
			// Once more than posizioneSpawn units have been covered since posizioneA, the interval
			// restarts from here. A false spawn flag then only skips that interval's enemy.
			if (posizioneSpawn < Vector2.Distance(posizioneA, posizioneB)){
				posizioneA = new Vector2(this.gameObject.transform.position.x,this.gameObject.transform.position.z);
				
				float enemy = Random.value;
				if (spawn == true)
					spawner.BroadcastMessage ("spawnEnemy", enemy);
			}
		}
    	
    	//RAY
    	Ray ray2 = mainCamera.ScreenPointToRay (Input.mousePosition);
    	RaycastHit hit2;
    	if (Input.GetMouseButtonDown(0) && Physics.Raycast (ray2, out hit2, 1000)) {
    		if(hit2.collider.tag == "pausa"){
				audio.clip = audioBottoni;
				audio.Play();
    			Time.timeScale = 0;
    			pausaMenu.SetActiveRecursively(true);
    			pausaBut.active = false;
    			
    		}
    		
    		// Shooting only reacts while unpaused and with palline left. It turns the meshes
    		// toward the side of the hit object by world x.
    		if (Time.timeScale > 0 && palline > 0) {
    			
    			if(hit2.collider.tag == "bully" || 
					hit2.collider.tag == "janitor" ||
					hit2.collider.tag == "presidente" ||
					hit2.collider.tag == "donna" ||
					hit2.collider.tag == "porta" ||
					hit2.collider.tag == "armadietto" ||
					hit2.collider.tag == "bell"){
    			Rotate(hit2.transform.position.x);
    			}
    
    		}

    		if(hit2.collider.tag == "resume"){
				audio.clip = audioBottoni;
				audio.Play();
    			Time.timeScale = 1;
    			pausaBut.active = true;
				pausaMenu.SetActiveRecursively(false);
    		}
    		
    		if(hit2.collider.tag == "continue"){
				audio.clip = audioBottoni;
				audio.Play();
    			Time.timeScale = 1;
    			pausaBut.active = true;
				gameoverMenu.SetActiveRecursively(false);
				// halls/10 is integer division, so halls drops to a multiple of ten before saving:
				// 37 becomes 30, and 7 becomes 0, which Start reads as a fresh run.
				halls = (int)((Mathf.Round(halls/10))*10);
				PlayerPrefs.SetInt("halls", halls);
				Application.LoadLevel(Application.loadedLevel);
    		}
    		
    		if(hit2.collider.tag == "exit"){
				audio.clip = audioBottoni;
				audio.Play();
    			
    			// Clears saved progress and restores time, since a paused time scale would carry
    			// into the loaded scene.
    			PlayerPrefs.SetInt("halls", 0);
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu");
				
    		}
    		
    		if (Application.loadedLevelName == "test2" || Application.loadedLevelName == "test3"){
				if (hit2.collider.tag == "back"){
					audio.clip = audioBottoni;
					audio.Play();
					gameoverMenu.SetActiveRecursively(true);
    				coinstoreMenu.SetActiveRecursively(false);
				}
    		}


    	}
	}
	
public void Rotate(float x){
		
		// A negative x turns left, and zero or positive x turns right; both meshes play the same
		// clip.
		if (x < 0){
		animation2PlayerMesh.animation.Play("rotateLeft");
		reflected2PlayerMesh.animation.Play("rotateLeft");
		}else{
		animation2PlayerMesh.animation.Play("rotateRight");
		reflected2PlayerMesh.animation.Play("rotateRight");
		}
}
}
