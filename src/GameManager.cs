/*
 * Drives the in-game UI: Start loads the shadow and mute choices into sliders and records each
 * panel's starting position. Update then applies the sliders to the light, the global volume and
 * PlayerPrefs on every frame, and eases each panel toward a target position that the button
 * handlers set. When the camera's doIt flag turns false, Update counts one death, moves the score
 * panels, submits scores if logged in, may show an ad and raises the high-score panel. Restart and
 * Escape fade out and then reload the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {

	[Header("Toggles")]
	public Slider shawdowSlider;
	public Slider muteSlider;
	public Slider loginSlider;

	[Space(20f)]
	[Header("Texts")]
	public Text scoreText;
	public Text highScoreText;
	public Text perfectScoreText;
	public Text perfectScoreText1;
	public Text lastScore;

	[Space(20f)]

	public Light light;
	public AudioClip buttonPress;
	AudioSource audioSource;

	/// <summary>
	/// Set when the score ties or beats the stored high score, and nothing here clears it.
	/// </summary>
	bool isHighScore;
	bool soundBool = true;
	/// <summary>
	/// CloseHighScore clears this so a pending HighScore coroutine does not bring the panel back.
	/// </summary>
	bool stayHigh = true;
	GameObject spawnBox;
	public int highScore;

	/// <summary>
	/// Target anchored positions that Update lerps the matching RectTransforms toward; Start seeds
	/// them from the scene layout.
	/// </summary>
	Vector2 gameplayScorePos;
	Vector2 scorePos;
	Vector2 downPos;
	Vector2 loginPos;
	Vector2 setingPos;
	Vector2 highScorePos;

	public GameObject gameplayScorePanel;
	public GameObject scorePanel;
	public GameObject downPanel;
	public GameObject theCamera;
	public GameObject AskLoginObject;
	public GameObject settingPanel;
	public GameObject highScorePanel;

	RectTransform scorePanelGameplay;
	RectTransform scorePanelRect;
	RectTransform downPanelRect;
	RectTransform askLoginRect;
	RectTransform settingRect;
	RectTransform highScoreRect;

	/// <summary>
	/// ad and once limit the first ad and the death count to one each per scene load.
	/// </summary>
	int ad;
	AudioListener listner;

	public bool isMute;

	[Space(10f)]
	[Header("Ads Settings")]
	public int showAdsAfter;
	public int firstAdsAt;
	int once;


	void Start () {

		// A missing HasPlayed key reads as 0, so the defaults of shadows on and sound on are
		// stored only once.
		if (PlayerPrefs.GetInt ("HasPlayed") == 0) {

			PlayerPrefs.SetInt ("Shadow", 1);
			PlayerPrefs.SetInt ("Mute", 0);
			PlayerPrefs.SetInt ("HasPlayed", 1);
		}

		// Deaths goes back to 0 once it reaches showAdsAfter, so the firstAdsAt check can match
		// again in a later cycle.
		if (PlayerPrefs.GetInt ("Deaths") == showAdsAfter) {
			PlayerPrefs.SetInt ("Deaths", 0);
		}

		once = 0;

		audioSource = gameObject.GetComponent<AudioSource> ();
		ad = 0;
		PlayerPrefs.SetInt ("Perfect", 0);

		spawnBox = GameObject.FindGameObjectWithTag ("SpawnBox");

		downPanelRect = downPanel.GetComponent<RectTransform> ();
		scorePanelGameplay = gameplayScorePanel.GetComponent<RectTransform> ();
		scorePanelRect = scorePanel.GetComponent<RectTransform> ();
		askLoginRect = AskLoginObject.GetComponent<RectTransform> ();
		settingRect = settingPanel.GetComponent<RectTransform> ();
		highScoreRect = highScorePanel.GetComponent<RectTransform> ();

		listner = theCamera.GetComponent<AudioListener> ();

		// Panels keep their designed positions until a handler or game over changes the target.
		scorePos = scorePanelRect.anchoredPosition;
		gameplayScorePos = scorePanelGameplay.anchoredPosition;
		downPos = downPanelRect.anchoredPosition;
		loginPos = askLoginRect.anchoredPosition;
		setingPos = settingRect.anchoredPosition;
		highScorePos = highScoreRect.anchoredPosition;

		if (PlayerPrefs.GetInt ("Shadow") == 0) {
			shawdowSlider.value = 0f;
		}

		if (PlayerPrefs.GetInt ("Shadow") == 1) {
			shawdowSlider.value = 1f;
		}

		if (PlayerPrefs.GetInt ("Mute") == 0) {
			muteSlider.value = 0f;
		}


		if (PlayerPrefs.GetInt ("Mute") == 1) {
			muteSlider.value = 1f;
		}

	}



	public void OpenRalranoIxtator()
	{

		audioSource.PlayOneShot (buttonPress);

		Application.OpenURL ("https://twitter.com/ExampleDeveloper");
	}


	public void OpenTordanor()
	{

		audioSource.PlayOneShot (buttonPress);
		Application.OpenURL ("http://studio.example/");
	}


	public void Exit()
	{
		audioSource.PlayOneShot (buttonPress);
		Application.Quit ();
	}

	public void Restart()
	{
		
		audioSource.PlayOneShot (buttonPress);
		StartCoroutine ("FadingScenes");
	}

	public void PlaySound()
	{
		
		audioSource.PlayOneShot (buttonPress);

	}


	public void OpenSetting()
	{

		// Slides settings to near the centre; CloseSetting sends it back out to x 1114.
		setingPos = new Vector2 (0, 5);
		audioSource.PlayOneShot (buttonPress);

		if (GoogleGPGS.Instance ().IsUserLoggedIn ()) {
			loginSlider.value = 1f;
		}

		if (!GoogleGPGS.Instance ().IsUserLoggedIn ()) {
			loginSlider.value = 0f;
		}

	}

	public void Leaderboad()
	{
		audioSource.PlayOneShot (buttonPress);
		GoogleGPGS.Instance ().ShowAllLeaderboards ();
	}


	public void CloseSetting(){

		setingPos = new Vector2 (1114, 5);
		audioSource.PlayOneShot (buttonPress);
	
	}


	public void CloseHighScore(){
		audioSource.PlayOneShot (buttonPress);
		// Sends the panel below the screen and stops HighScore from raising it to y -100 again.
		stayHigh = false;
		highScorePos = new Vector2 (0, -1000);
	}


	public void AskLogin(){

		loginPos = new Vector2 (0, -632);
		audioSource.PlayOneShot (buttonPress);
	}

	public void CloseAskLogin(){

		loginPos = new Vector2 (-863, -632);
		audioSource.PlayOneShot (buttonPress);
	}




	/// <summary>
	/// Logs in first if needed, then submits both stored counters to their leaderboard ids.
	/// </summary>
	public void PostScore()
	{

		if (!GoogleGPGS.Instance ().IsUserLoggedIn ()) {

			GoogleGPGS.Instance ().Login ();
		}

		GoogleGPGS.Instance ().SubmitScore ("LEADERBOARD_ID_PERFECT", PlayerPrefs.GetInt ("Perfect"));
		GoogleGPGS.Instance ().SubmitScore ("LEADERBOARD_ID_HIGHSCORE", PlayerPrefs.GetInt ("HighScore"));
	}

	/// <summary>
	/// A value of exactly 0.5 triggers neither branch.
	/// </summary>
	public void LogInSlider(){


		if (loginSlider.value < 0.5f) {

			GoogleGPGS.Instance ().Logout ();

		}

		if (loginSlider.value > 0.5f) {

			GoogleGPGS.Instance ().Login ();

		

		}

	}



	// Update is called once per frame

	void Update () {


		// A value above or below 0.5 makes the slider act as an on/off switch; the choice is saved
		// to PlayerPrefs each frame.
		if (shawdowSlider.value < 0.5f) {

			light.shadows = LightShadows.None;

			PlayerPrefs.SetInt ("Shadow", 0);


		} 

		if (shawdowSlider.value > 0.5f) {
			
			light.shadows = LightShadows.Hard;
			PlayerPrefs.SetInt ("Shadow", 1);

		}


		// AudioListener.volume is global, so muting also silences the button clicks.
		if (muteSlider.value < 0.5f) {

			AudioListener.volume = 1;

			PlayerPrefs.SetInt ("Mute", 0);


		} 

		if (muteSlider.value > 0.5f) {
			
			AudioListener.volume = 0;

			PlayerPrefs.SetInt ("Mute", 1);

		}


		if (Input.GetKeyDown (KeyCode.Escape)) {
			audioSource.PlayOneShot (buttonPress);
			StartCoroutine ("FadingScenes");
		}

		if (Input.GetKeyDown (KeyCode.C)) {

			Application.CaptureScreenshot ("Screenshot.png",6);
		}

		// t = 4 * deltaTime covers a share of the remaining distance each frame: at 60 fps t is
		// about 0.067, so about 6.7 percent, which eases the panel out.
		settingRect.anchoredPosition = Vector2.Lerp (settingRect.anchoredPosition, setingPos, Time.deltaTime * 4f);

		scorePanelRect.anchoredPosition = Vector2.Lerp (scorePanelRect.anchoredPosition, scorePos, Time.deltaTime * 4f);

		scorePanelGameplay.anchoredPosition = Vector2.Lerp (scorePanelGameplay.anchoredPosition, gameplayScorePos, Time.deltaTime * 4f);

		downPanelRect.anchoredPosition = Vector2.Lerp (downPanelRect.anchoredPosition, downPos, Time.deltaTime * 4f);

		askLoginRect.anchoredPosition = Vector2.Lerp (askLoginRect.anchoredPosition, loginPos, Time.deltaTime * 4f);

		highScoreRect.anchoredPosition = Vector2.Lerp (highScoreRect.anchoredPosition, highScorePos, Time.deltaTime * 4f);


		scoreText.text = string.Empty + spawnBox.GetComponent<SpawnBox> ().score;
		perfectScoreText.text = string.Empty + PlayerPrefs.GetInt ("Perfect");
		perfectScoreText1.text =  string.Empty + PlayerPrefs.GetInt ("Perfect");

		if (spawnBox.GetComponent<SpawnBox> ().score == 1) {
			
			gameplayScorePos = new Vector2 (0f, -125f);


		}

		// doIt being false marks game over; once keeps Deaths from rising on later frames.
		if (!theCamera.GetComponent<cameraScript> ().doIt && once == 0) {
			
			PlayerPrefs.SetInt ("Deaths", PlayerPrefs.GetInt ("Deaths") + 1);
			once++;
		}

		// This runs on every frame after game over, not just once.
		if (!theCamera.GetComponent<cameraScript> ().doIt ) {
			
			
			gameplayScorePos = new Vector3 (-754f, -125f);
			StartCoroutine (Wait ());

			if (GoogleGPGS.Instance ().IsUserLoggedIn ()) {

				GoogleGPGS.Instance ().SubmitScore ("LEADERBOARD_ID_PERFECT", PlayerPrefs.GetInt ("Perfect"));
				GoogleGPGS.Instance ().SubmitScore ("LEADERBOARD_ID_HIGHSCORE", PlayerPrefs.GetInt ("HighScore"));

			}

		}

		// A tie counts too, so an equal score rewrites HighScore and sets isHighScore.
		if (PlayerPrefs.GetInt ("HighScore") < spawnBox.GetComponent<SpawnBox> ().score || PlayerPrefs.GetInt ("HighScore") == spawnBox.GetComponent<SpawnBox> ().score) {

			PlayerPrefs.SetInt ("HighScore", spawnBox.GetComponent<SpawnBox> ().score);
			lastScore.text = string.Empty + PlayerPrefs.GetInt ("HighScore");
			isHighScore = true;
		}



		highScoreText.text = string.Empty + PlayerPrefs.GetInt ("HighScore");


		// With firstAdsAt 3 and Ads 0, the death that takes Deaths from 2 to 3 starts the ad
		// coroutine, once per load.
		if (PlayerPrefs.GetInt ("Ads") == 0 && PlayerPrefs.GetInt ("Deaths") == firstAdsAt && !theCamera.GetComponent<cameraScript> ().doIt && ad == 0) {
			
			StartCoroutine (Ads ());
			ad++;
		}

		if (isHighScore && !theCamera.GetComponent<cameraScript> ().doIt) {
			
			StartCoroutine ("HighScore");

		}

	}



	IEnumerator HighScore(){

		yield return new WaitForSeconds (1f);
		if (stayHigh) {
			
			highScorePos = new Vector2 (0, -100);

		}

	}


	/// <summary>
	/// Two seconds after game over, this slides the score panel and the bottom panel into view.
	/// </summary>
	IEnumerator Wait() {

		yield return new WaitForSeconds(2);
		scorePos = new Vector2 (0, -86);
		downPos = new Vector2 (0, 92);

	}

	/// <summary>
	/// If Advertisement does not report ready after one second, no ad is shown.
	/// </summary>
	IEnumerator Ads(){

		yield return new WaitForSeconds (1f);

		if (Advertisement.IsReady ()) {
			Advertisement.Show ();

		}



	}

	/// <summary>
	/// Waits for the fade duration returned by Fading1 on _GM, then reloads the current level
	/// index.
	/// </summary>
	IEnumerator FadingScenes(){

		float fadeTime = GameObject.Find ("_GM").GetComponent<Fading1> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime);

		Application.LoadLevel (Application.loadedLevel);
	}






}
