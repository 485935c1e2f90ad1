/*
 * Keeps one music player alive across scene loads and picks its looping track from chapterNo. In
 * chapters 0 to 2 it also plays a random animal sound every few seconds. Awake enforces the single
 * instance, Start chooses the clip and Update drives the ambient timer.
 */
using UnityEngine;


public class LevelMusic : MonoBehaviour
{
	public int chapterNo;
	public AudioClip[] musicList;
	private AudioSource[] allAudioSources;
	public AudioClip[] birdList;
	public AudioClip[] wolfList;
	public AudioClip[] batList;
	
	private AudioClip[] animalList;
	
	private static LevelMusic instance = null;
	public static LevelMusic Instance
	{
		get { return instance; }
	}
	
	private float TimeBgFx;
	private float RandomTime;
	private float volume = 0.4f;
	
	
	
	private bool ingame;
	
	private int musicNo;

	private float volumeCoeff = 1;
	
	
	void Awake()
	{
		// A later copy destroys itself and the first keeps playing; the survivor stops every
		// AudioSource found at that moment.
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
		
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources)
		{
			audioS.Stop();
		}
	}
	
	
	void Start()
	{
		volumeCoeff = 1;
		if (chapterNo == 3){
			
			ingame = false;
			musicNo = chapterNo;
		}
		
		else if (chapterNo == 0){
			ingame = true;
			animalList = birdList;
			musicNo = chapterNo;
		}
		
		else if (chapterNo == 1){
			ingame = true;
			animalList = wolfList;
			musicNo =chapterNo;
		}
		
		else if (chapterNo == 2){
			ingame = true;
			animalList = batList;
			musicNo = chapterNo;
		}
		
		else {
			// Any other chapterNo plays musicList[chapterNo - 4] at half volume, 0.4 / 2 = 0.2,
			// with no animal sounds; chapterNo 4 uses musicList[0].
			volumeCoeff = 2;
			musicNo = chapterNo - 4;
		}
		
		audio.clip = musicList[musicNo];
		audio.volume = volume / volumeCoeff;
		audio.loop = true;
		audio.Play();
		
		TimeBgFx = 0;
		// The int overload excludes its upper bound, so each wait is a whole 3 to 9 seconds.
		RandomTime = Random.Range(3,10);
	}
	
	void Update () 
	{
		if (ingame){
			TimeBgFx += Time.deltaTime;
			if (TimeBgFx >= RandomTime){
				int K = Random.Range(0,animalList.Length);
				AudioSource.PlayClipAtPoint(animalList[K],transform.position);
				TimeBgFx = 0;
				RandomTime = Random.Range(3,10);
			}
		}
	}
}
