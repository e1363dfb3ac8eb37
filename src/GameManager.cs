using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MadLevelManager;
using Heyzap;
using StartApp;

public class GameManager : MonoBehaviour {
	public GameObject Cut_Scene_Cam;
	public GameObject[] PlayerBikes, Dummy_Player, BikeCams, BikePositions;
	public GameObject[] cam, Bikes_Dummy, check_points, bike_inner_cam;
	public int count;
	public bool rotate, rotate2;
	[HideInInspector] public DinoScript DS;
	[HideInInspector] public BikeControl bk_control;
	public GameObject[] CamDummy, dummy;
	int count2;
	public GameObject[] Extra_dino, Extra_dummy, Extra_cam, EndPositions;
	public GameObject[] Dino, loc, level;
	public bool value;
	public GameObject fail;
	public Image timebar;
	public GameObject success,pause;

	public GameObject[] Dino_Dummy;
	public bool move, dino2;

	public float time;
	public bool tag,dinotag;
	private BikeControl bike_controls;
	private DinoScript dino_controls;
	public GameObject rate,start;
	int TotalScore;
	public int ScorePoints;
	public Text ScoreText;
	public AudioClip click;
	float max_time;
	float active_time;
	public AudioClip Successound,Failsouind,OhNo;
	public bool levelfail,levelup;
	public Canvas[] BikeCanvas;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		ShowScore ();
		TotalScore = 0;
		count = 0;
		active_time=0;
		timebar.fillAmount=1;
		levelup = false;
		fail.SetActive (false);
		success.SetActive (false);
		pause.SetActive (false);
		start.SetActive (false);
		TotalScore = PlayerPrefs.GetInt("TotalScore");

        if(Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
			UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

			AdManager.instance.HideBanner ();
			AdManager.instance.Init (Adpack.AD_MOB_ID, AdManager.BannerPosition.TOP, false, Adpack.AD_MOB_INTERSTITIAL_ID);
			
			HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			
			AdManager.instance.LoadInterstitial ();
			AdManager.instance.LoadAndShowBanner ();
			
			HZInterstitialAd.fetch ("default");
			
			AppLovin.SetSdkKey (Adpack.apploving);
			AppLovin.InitializeSdk ();
			AppLovin.SetUnityAdListener (gameObject.name);
			AppLovin.PreloadInterstitial ();

			StartApp.StartAppWrapper.init();
			StartApp.StartAppWrapper.loadAd();
		}

		for (int i = 0; i < BikeCanvas.Length; i++) 
		{
			BikeCanvas[i].enabled=false;
		}

		for(int i = 0; i < Dino.Length; i++)
		{
			Dino[i].SetActive(false);	
		}
	
		for (int i = 0; i < bike_inner_cam.Length; i++) 
		{
			bike_inner_cam[i].SetActive(false);
		}
		for(int i = 0; i < Dino_Dummy.Length; i++)
		{
			Dino_Dummy[i].SetActive (false);
		}

		for (int i = 0; i < Extra_dino.Length; i++)
		{
			Extra_dino[i].SetActive (false);
		}

		for (int i = 0; i < Extra_dummy.Length; i++)
		{
			Extra_dummy[i].SetActive (false);
		}
		for (int i = 0; i < Extra_cam.Length; i++)
		{
			Extra_cam[i].SetActive (false);
		}

		for (int i = 0; i < check_points.Length; i++)
		{
			check_points[i].SetActive (false);
		}

		for(int i = 0; i < Bikes_Dummy.Length; i++)
		{
			Bikes_Dummy[i].SetActive (false);
		}
		for(int i = 0; i < PlayerBikes.Length; i++)
		{
			PlayerBikes[i].SetActive(false);
		}
		for(int i = 0; i < cam.Length; i++)
		{
			cam[i].SetActive(false);
		}
		for(int i = 0;  i < level.Length; i++)
		{
			level[i].SetActive (false);
		}
		for(int i = 0; i < BikeCams.Length; i++)
		{
			BikeCams[i].SetActive(false);
		}

		for(int i = 0; i < CamDummy.Length; i++)
		{
			CamDummy[i].SetActive(false);
		}

		for(int i = 0; i < dummy.Length; i++)
		{
			dummy[i].SetActive(false);
		}

		for(int i = 0; i < EndPositions.Length; i++)
		{
			EndPositions[i].SetActive(true);
		}
		for(int i= 0; i< level.Length;i++)
		{
			level[i].SetActive(false);
		}

		DS = FindObjectOfType(typeof(DinoScript)) as DinoScript;
		if(MadLevel.arguments == "L1")
		{
			time = 100;
			count = 0;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(1,3f);

			check_points[0].SetActive (true);
			BikeDummyOn();
			Dino_Dummy[count].transform.Rotate(0,90,0);
			StartCoroutine (Controls ());
		}
		if(MadLevel.arguments == "L2")
		{
			count = 1;
			time = 100;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(2,3f);
			check_points[1].SetActive (true);
			BikeDummyOn();
			Dino_Dummy[count].transform.Rotate(0,90,0);
			StartCoroutine (Controls ());
		}
		if(MadLevel.arguments == "L3")
		{
			count= 2;
			time = 150;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(3,3f);
			
			check_points[2].SetActive (true);
			BikeDummyOn();	
			
			Bikes_Dummy[gameplay.count].transform.Rotate(0,30,0);	
			StartCoroutine (Controls ());
		}
		if(MadLevel.arguments == "L4")
		{
			time = 150;
			count = 3;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(4,3f);
			check_points[3].SetActive (true);
			BikeDummyOn();

			Dino_Dummy [count].transform.Rotate(0,120 ,0);
			StartCoroutine (Controls ());
		}
		if(MadLevel.arguments == "L5")
		{
			time = 150;
			count=4;
			count2 = 0;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(5,3f);
			check_points[4].SetActive (true);
			BikeDummyOn();
			Extra_dino[count2].SetActive (true);
			Bikes_Dummy[gameplay.count].transform.Rotate(0,180,0);	
			StartCoroutine (Controls ());
			PlayerBikes[gameplay.count].transform.Rotate(0, 180 ,0);

		}
		if(MadLevel.arguments == "L6")
		{
			time = 200;
			count = 5;
			count2 = 1;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(6,3f);
			check_points[5].SetActive (true);
			BikeDummyOn();
			Extra_dino[count2].SetActive (true);

			Dino_Dummy[count].transform.Rotate(0,90,0);
			StartCoroutine (Controls ());
		}
		if(MadLevel.arguments == "L7")
		{
			time = 200;
			count= 6;
			count2 = 2;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(7,3f);
			check_points[6].SetActive (true);
			BikeDummyOn();
			Extra_dino[count2].SetActive (true);
			
			Dino_Dummy[count].transform.Rotate(0,120 ,0);
			Bikes_Dummy[gameplay.count].transform.Rotate(0,30,0);
			StartCoroutine (Controls ());
		}
		if(MadLevel.arguments == "L8")		
		{
			time = 200;
			count = 7;
			count2 = 3;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(8,3f);
			check_points[7].SetActive (true);
			BikeDummyOn();
			Extra_dino[count2].SetActive (true);
			
			Bikes_Dummy[gameplay.count].transform.Rotate(0,-90,0);
			StartCoroutine (Controls ());
			PlayerBikes[gameplay.count].transform.Rotate(0, -90 ,0);
		}
		if(MadLevel.arguments == "L9")
		{
			time = 200;
			count= 8;
			count2 = 4;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(9,3f);
			check_points[8].SetActive (true);
			BikeDummyOn();
			Extra_dino[count2].SetActive (true);
			
			Dino_Dummy[count].transform.Rotate(0,90,0);
			StartCoroutine (Controls ());
		}
		if(MadLevel.arguments == "L10")
		{
			time = 200;
			count= 9;
			count2 = 5;
			Cut_Scene_Cam.GetComponent<CutsceneManager>().StartCutscene(10,3f);
			check_points[9].SetActive (true);
			BikeDummyOn();
			Extra_dino[count2].SetActive (true);

			Dino_Dummy[count].transform.Rotate(0,180,0);
			Bikes_Dummy[gameplay.count].transform.Rotate(0,90,0);
			StartCoroutine (Controls ());
			PlayerBikes[gameplay.count].transform.Rotate(0,90,0);
		}
	}

	private IEnumerator Add1()
	{
		yield return new WaitForSeconds (1.5f);
		#if UNITY_ANDROID
		if (UnityEngine.Application.platform == RuntimePlatform.Android && !UnityEngine.Application.isEditor) 
		{
			if(UnityEngine.Advertisements.Advertisement.IsReady())
			{
				UnityEngine.Advertisements.Advertisement.Show();
			}
			else
			{
				AdManager.instance.ShowInterstitial ();
			}
		}
		#endif
	}

	private IEnumerator Add2()
	{
		yield return new WaitForSeconds (1.5f);
		#if UNITY_ANDROID

		if (UnityEngine.Application.platform == RuntimePlatform.Android && !UnityEngine.Application.isEditor) 
		{

			StartAppWrapper.showSplash();
				}
		#endif
				
	}

	
	private IEnumerator Add3()
	{
		yield return new WaitForSeconds (1.5f);
		#if UNITY_ANDROID

		if (UnityEngine.Application.platform == RuntimePlatform.Android && !UnityEngine.Application.isEditor) 
		{
			if(UnityEngine.Advertisements.Advertisement.IsReady())
			{
				UnityEngine.Advertisements.Advertisement.Show();
			}
			else if(AppLovin.HasPreloadedInterstitial()) 
			{
				AppLovin.ShowInterstitial ();
			}
		}
		#endif
	}

	private IEnumerator Add4()
	{
		yield return new WaitForSeconds (1.5f);
		#if UNITY_ANDROID

		if (UnityEngine.Application.platform == RuntimePlatform.Android && !UnityEngine.Application.isEditor) 
		{
			if(UnityEngine.Advertisements.Advertisement.IsReady())
			{
				UnityEngine.Advertisements.Advertisement.Show();
			}
			else
			{
				HZInterstitialAd.Show();
			}
		}
		#endif
	}

	private IEnumerator Add5()
	{
		yield return new WaitForSeconds (1.5f);
		#if UNITY_ANDROID

		if (UnityEngine.Application.platform == RuntimePlatform.Android && !UnityEngine.Application.isEditor) 
		{
			if(UnityEngine.Advertisements.Advertisement.IsReady())
			{
				UnityEngine.Advertisements.Advertisement.Show();
			}
			else
			{
			StartAppWrapper.showSplash();
			}
		}
		#endif
	}
	// Update is called once per frame
	void Update () {
		DS = FindObjectOfType(typeof(DinoScript)) as DinoScript;
			ShowScore (); 

			timebar.fillAmount = 1;
		active_time += Time.deltaTime;
		
		if (rotate) 
		{
			BikeCams[gameplay.count].SetActive(false);

			GameObject obj = dummy[count].transform.FindChild("Camera").gameObject;
			obj.SetActive(true);
			obj.transform.LookAt(dummy[count].transform.position);
			obj.transform.RotateAround(dummy[count].transform.position,new Vector3(0, 1, 0), Time.deltaTime * 35f);		
		}
		if (rotate2) 
		{
			BikeCams[gameplay.count].SetActive(false);
			
			GameObject obj = Extra_dummy[count2].transform.FindChild("Camera").gameObject;
			obj.SetActive(true);
			obj.transform.LookAt(Extra_dummy[count2].transform.position);
			obj.transform.RotateAround(Extra_dummy[count2].transform.position,new Vector3(0, 1, 0), Time.deltaTime * 35f);		
		}

		if (time > 0) {
			time -= Time.deltaTime;
			timebar.fillAmount -= (active_time / max_time);
		}
		if(time <= 0 && !fail.activeSelf)
		{
			fail.SetActive(true);
			levelfail = true;
		}

			
		if(levelfail)
		{
			StartCoroutine (Failed ());
			levelfail = false;
		}
		
		if(dinotag)
		{
			DinoFunction(DS.gameObject);
			dinotag = false;
		}

		if(MadLevel.arguments == "L1")
		{
			max_time = 100;

			if(levelup)
			{
				StartCoroutine (Add1 ());
				StartCoroutine (LevelCompleted());
				levelup = false;
			}
		}
		if(MadLevel.arguments == "L2")
		{
			max_time = 100;
			if(levelup)
			{
				StartCoroutine (Add2 ());
			StartCoroutine (LevelCompleted());
			levelup = false;
			}
		}
		if(MadLevel.arguments == "L3")
		{
			max_time = 150;
			if(levelup)
			{
				StartCoroutine (Add3 ());
				StartCoroutine (LevelCompleted());
			levelup = false;
		}
		}
		if(MadLevel.arguments == "L4")
		{
			max_time = 150;
			if(levelup)
			{
				StartCoroutine (Add4 ());
				StartCoroutine (LevelCompleted());
				levelup = false;
			}
		}
		if(MadLevel.arguments == "L5")
		{
			max_time = 150;
			if(levelup)
			{
				StartCoroutine (Add5 ());
				StartCoroutine (LevelCompleted());
				levelup = false;
			}
		}
		if(MadLevel.arguments == "L6")
		{
			max_time = 200;
			if(levelup)
			{
				StartCoroutine (Add1 ());
				StartCoroutine (LevelCompleted());
				levelup = false;
			}
		}
		if(MadLevel.arguments == "L7")
		{
			max_time = 200;
			if(levelup)
			{
				StartCoroutine (Add2 ());
				StartCoroutine (LevelCompleted());
				levelup = false;
			}
		}
		if(MadLevel.arguments == "L8")
		{
			max_time = 200;
			if(levelup)
			{
				StartCoroutine (Add3 ());
				StartCoroutine (LevelCompleted());
				levelup = false;
			}
		}
		if(MadLevel.arguments == "L9")
		{
			max_time = 200;
			if(levelup)
			{
				StartCoroutine (Add2 ());
				StartCoroutine (LevelCompleted());
				levelup = false;
			}
		}
		if(MadLevel.arguments == "L10")
		{
			max_time = 200;
			if(levelup)
			{
				StartCoroutine (Add3 ());
				StartCoroutine (LevelCompleted());
				levelup = false;
			}
		}
	}
	public void BikeOn()
	{
		level[count].SetActive(true);
		Dino [count].SetActive(true);
		BikeCams [gameplay.count].SetActive(true);
		PlayerBikes[gameplay.count].SetActive(true);
		PlayerBikes[gameplay.count].transform.position = BikePositions[count].transform.position;
	}
	public void BikeDummyOn()
	{
		Dino_Dummy[count].SetActive (true);
		Dino_Dummy[count].transform.position = Dino [count].transform.position;
		Bikes_Dummy[gameplay.count].SetActive(true);
		Bikes_Dummy[gameplay.count].transform.position = BikePositions[count].transform.position;
	}
	IEnumerator Controls()
	{
		yield return new WaitForSeconds(8);
		StartCoroutine(StartWindow());
		Dino_Dummy[count].SetActive (false);
		Bikes_Dummy[gameplay.count].SetActive (false);
		BikeOn();
		if(MadLevel.arguments =="L3")
		{
			StartCoroutine(rates());
		}
	}
	public void DinoFunction(GameObject objects)
	{
		if (objects.gameObject.tag == "Dino1")
		{
			Dummy_Player[gameplay.count].SetActive (false);
			Dino[count].SetActive(false);
			StartCoroutine (FailWindow ()); 
		}
		
		if(objects.gameObject.tag == "Dino2")
		{
			Dummy_Player[gameplay.count].SetActive (false);
			Extra_dino[count2].SetActive (false);
			StartCoroutine(FailWindow2 ());
		}
	}
	public IEnumerator FailWindow()
	{
		BikeCanvas[gameplay.count].enabled=false;

		Extra_dino[count2].SetActive (false);
		dummy[count].SetActive(true);
		dummy[count].transform.position = Dino[count].transform.position;
		rotate = true;
		GetComponent<AudioSource>().PlayOneShot(OhNo,1.5f);
		yield return new WaitForSeconds(5);
		rotate = false;
		fail.SetActive (true);
		Time.timeScale = 0;
		dinotag = false;
	}
	public IEnumerator FailWindow2()
	{
		BikeCanvas[gameplay.count].enabled=false;

		Dino[count].SetActive (false);
		Extra_dummy[count2].SetActive(true);
		Extra_dummy[count2].transform.position = Extra_dino[count2].transform.position;
		rotate2 = true;
		GetComponent<AudioSource>().PlayOneShot(OhNo,1.5f);
		yield return new WaitForSeconds(5);
		rotate2 = false;
		fail.SetActive (true);
		Time.timeScale = 0;
		dinotag = false;
	}

	public IEnumerator LevelCompleted()
	{
		Extra_dino[count2].SetActive (false);
		BikeCanvas [gameplay.count].enabled=false;

		yield return new WaitForSeconds (4);
		GetComponent<AudioSource>().PlayOneShot(Successound,1f);
		success.SetActive (true);
		UpdateScore (500);
		MarkLevelCompleted();
		Time.timeScale = 0;

	}

	//func to show score
	public void ShowScore()
	{
		ScoreText.text = TotalScore.ToString ();
	}
	
	//Function to update score from Coins
	public void UpdateScore(int scr)
	{		
		TotalScore = TotalScore + scr;
		ScorePoints = TotalScore;
		ScoreText.text = TotalScore.ToString ();
	}
	
	//Score
	public void MarkLevelCompleted()
	{
		MadLevelProfile.SetCompleted ( MadLevel.currentLevelName, true );
		PlayerPrefs.SetInt("TotalScore",ScorePoints);
	}

	IEnumerator Failed()
	{
		GetComponent<AudioSource>().PlayOneShot(Failsouind,1f);
		yield return new WaitForSeconds (1.5f);
		fail.SetActive (true);
		Time.timeScale = 0;
	}
	IEnumerator rates()
	{
		yield return new WaitForSeconds(5);
		rate.SetActive(true);
		Time.timeScale=0;
	}
	IEnumerator StartWindow()
	{
		yield return new WaitForSeconds (0.5f);
		start.SetActive(true);
		Time.timeScale=0;
	} 
	public void ButtonClick()
	{
		GetComponent<AudioSource>().PlayOneShot(click,0.7f);
	}
	public void MainMenu()
	{
		ButtonClick();
		AdManager.instance.HideBanner ();
		Application.LoadLevel("MainMenu");
	}
	public void Restart()
	{
		ButtonClick();
		#if UNITY_ANDROID

		if(AppLovin.HasPreloadedInterstitial()) 
		{
				AppLovin.ShowInterstitial ();
		}
		else
		{
			HZInterstitialAd.Show();
		}
		#endif
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Resume()
	{
		ButtonClick();
		BikeCanvas[gameplay.count].enabled=true;

		pause.SetActive (false);
		Time.timeScale = 1;
	}
	public void Pause()
	{
		ButtonClick();

		#if UNITY_ANDROID
		if (UnityEngine.Application.platform == RuntimePlatform.Android && !UnityEngine.Application.isEditor) 
		{
			if(HZInterstitialAd.IsAvailable())
			{
				HZInterstitialAd.Show();
			}
			else
			{
				AdManager.instance.ShowInterstitial ();
			}
		}
		#endif
		BikeCanvas[gameplay.count].enabled=false;

		Time.timeScale = 0;
		pause.SetActive (true);
	}
	public void Rateus()
	{
		ButtonClick();
		rate.SetActive(false);
		Time.timeScale=1;
		Application.OpenURL("market://details?id=" + Adpack.PACKAGE_NAME);
	}
	public void Next()
	{
		ButtonClick();		
		Application.LoadLevel("Madlevel");
	}
	public void startok()
	{
		ButtonClick();
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		BikeCanvas[gameplay.count].enabled=true;

		Time.timeScale=1;
		start.SetActive(false);
	}

	public void norate()
	{
		ButtonClick();
		BikeCanvas[gameplay.count].enabled=true;	
		rate.SetActive(false);
		Time.timeScale=1;
	}
	public void Exit()
	{
		ButtonClick();
		Application.LoadLevel("Madlevel");
	}
}
