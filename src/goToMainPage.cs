/*
 * Runs a splash sequence before loading scene index 1. Start spawns the facebookmanager prefab.
 * The first Update schedules NoFnSpawn 3 s later, which marks Invite_FR initialized and calls
 * Activate. Activate shows the logo, swaps to the animated object at 1.5 s and starts the async
 * load at 3 s, so loading begins about 6 s after the first frame.
 */
using UnityEngine;
using System.Collections;
using RunnerGame;
using UnityEngine.UI;
public class goToMainPage : MonoBehaviour {

	[SerializeField]
	private GameObject logoobject;
	[SerializeField]
	private GameObject animatedobject;
	[SerializeField]
	private GameObject facebookmanager;
	[SerializeField]
	private Slider slider;
	bool isProgress;
	bool isactivated;
	public Texture2D emptyProgressBar; 
	public Texture2D fullProgressBar;
	AsyncOperation async;


	void Start()
	{
		Instantiate(facebookmanager);
	}

	void OnEnable()
	{
	}

	void NoFnSpawn()
	{
	    Invite_FR.instance.isInitialized = true;
		Activate();
	}

	public void Activate() {
		logoobject.SetActive(true);
		animatedobject.SetActive(false);
		Invoke("SwitchImage", 1.5f);
		Invoke("gotomainpage", 3f);
	}

	void SwitchImage() {
		animatedobject.SetActive(true);
        logoobject.SetActive(false);
	}

	void gotomainpage()
	{
		
		StartCoroutine(LoadALevel(1)); //Start a Coroutine
	
	}


				/// <summary>
				/// levelName is a build index, here 1. The slider takes async.progress each frame
				/// until isDone becomes true.
				/// </summary>
				IEnumerator LoadALevel(int levelName)
				{
					async = Application.LoadLevelAsync(levelName);
					while (!async.isDone)
					{
						slider.value = async.progress;
						yield return null;
					}
					yield return async;
				}

	void Update()
	{
		if(!isProgress)
		{
			isProgress = true;
			Invoke("NoFnSpawn",3f);
		}
	    if(Invite_FR.instance != null && Invite_FR.instance.isInitialized && !isactivated)
	    {
	       isactivated = true;
	    }
	}
}
