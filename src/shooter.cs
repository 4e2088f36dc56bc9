/*
 * Each frame, casts a ray from every touch that has just begun and, when the hit collider carries
 * one of the listed tags, spends one ball from the shared running component, plays the throw sound
 * and broadcasts ApplyDamage to the hit object. Start must first choose that sound from saved shop
 * flags and read the hall count. mainCamera and running must be assigned, and the object needs an
 * audio source.
 */
using UnityEngine;

[System.Serializable]
public class shooter : MonoBehaviour
{
    public float angle = 0.0f;
    public Vector3 axis = new Vector3(0.0f, 1.0f, 0.0f);
    public Camera mainCamera;
    public bool sparo = true;
    public Vector2 posizioneA;
    public Vector2 posizioneB;
    public float posizioneSpawn;
    public int aumentoPunti;
    public int halls;
    public int biggerElement;
    public bool interr;
    public bool interr2;
    public AudioClip audioSputa;
    public AudioClip audioBottoni;
    public float maxVel = 20;
    public bool mobile;
    public GameObject animation2PlayerMesh;   
    public GameObject reflected2PlayerMesh;
    public AudioClip audioFionda1;
    public AudioClip audioFionda2;
    public AudioClip audioFionda3;
    public AudioClip audioFionda4;
    public running running;

    // Initialization
    public void Start()
    {

        // GetInt returns 0 for an unset key, so a missing or zero saved value falls back to
        // startHall, while any positive saved value replaces it.
        if (PlayerPrefs.GetInt("halls") == 0)
            halls = PlayerPrefs.GetInt("startHall");

        if (PlayerPrefs.GetInt("halls") > 0)
            halls = PlayerPrefs.GetInt("halls");

        // Stores the starting ground-plane position, with z placed in the vector's y slot.
        posizioneA = new Vector2(gameObject.transform.position.x, gameObject.transform.position.z);
		// Later checks override earlier ones, so the highest owned flag wins. For example, 2=1,
		// 3=1, 4=0 fails this test and the next one, and takes audioFionda3. Combinations matching
		// no test keep the inspector's clip.
		if(PlayerPrefs.GetInt ("2shooterstore") == 0 && PlayerPrefs.GetInt ("3shooterstore") == 0 && PlayerPrefs.GetInt ("4shooterstore") == 0)
			audioSputa = audioFionda1;
		if(PlayerPrefs.GetInt ("2shooterstore") == 1 && PlayerPrefs.GetInt ("3shooterstore") == 0 && PlayerPrefs.GetInt ("4shooterstore") == 0)
			audioSputa = audioFionda2;
		if(PlayerPrefs.GetInt ("3shooterstore") == 1 && PlayerPrefs.GetInt ("4shooterstore") == 0)
			audioSputa = audioFionda3;
		if(PlayerPrefs.GetInt ("4shooterstore") == 1)
			audioSputa = audioFionda4;


    }

    // Main update loop
    public void Update()
    {
        // A touch fires only in the frame it begins, so a finger held on a target fires once.
        for (int i = 0; i < Input.touches.Length; i++)
        {


            Ray ray = mainCamera.ScreenPointToRay(Input.touches[i].position);
            RaycastHit hit = new RaycastHit();
            // The phase is tested first, so the raycast, limited to 1000 units, runs only for
            // touches that just began.
            if (Input.touches[i].phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 1000))
            {

                // A collider has a single tag, so at most one of these blocks runs per touch.
                if (hit.collider.tag == "bully" || hit.collider.tag == "janitor" || hit.collider.tag == "presidente" || hit.collider.tag == "donna")
                {
                    // A zero timeScale blocks throws while paused, and the ball check keeps the
                    // counter from dropping below zero here.
                    if ((Time.timeScale > 0) && (running.palline > 0))
                    {
                        running.palline = running.palline - 1;
                        audio.clip = audioSputa;
                        audio.Play();
                        // Reaches ApplyDamage handlers on the hit object and all its children.
                        hit.collider.transform.BroadcastMessage("ApplyDamage");
                        print("Hit something");
                    }

                }

                if (hit.collider.tag == "porta")
                {
                    if ((Time.timeScale > 0) && (running.palline > 0))
                    {

                        running.palline = running.palline - 1;
                        audio.clip = audioSputa;
                        audio.Play();
                        hit.collider.transform.BroadcastMessage("ApplyDamage");
                        print("Hit something");
                    }

                }

                if (hit.collider.tag == "armadietto")
                {
                    if ((Time.timeScale > 0) && (running.palline > 0))
                    {

                        running.palline = running.palline - 1;
                        audio.clip = audioSputa;
                        audio.Play();
                        hit.collider.transform.BroadcastMessage("ApplyDamage");
                        print("Hit something");
                    }
                }

                if (hit.collider.tag == "bell")
                {
                    if ((Time.timeScale > 0) && (running.palline > 0))
                    {

                        // Unlike the other blocks, this one decrements the count after
                        // broadcasting, so ApplyDamage handlers still see the old count.
                        audio.clip = audioSputa;
                        audio.Play();
                        hit.collider.transform.BroadcastMessage("ApplyDamage");
                        running.palline = running.palline - 1;
                        print("Hit something");

                    }
                }


            }

        }

    }
}
