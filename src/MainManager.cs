using System.Collections;


using UnityEngine;


using Holoville.HOTween;


public class MainManager : MonoBehaviour {
		
	public bool _isPro = false;
	
	private enum State
	{
		PRE,
		GAME,
		HIGHSCORE,
		WAIT_POST
	}	
	
	private enum ButtonState { NONE, DOWN, PRESSED, UP }			

	public bool noIntro = true;

	bool _cursorpressed = false;
	
	bool _startedScrolling = false;
	Vector2 _startCursorDown;
	
	Vector3 _camStartPosition;
	public float _dragFactor = 0.01f;
	
	
	public static bool _startingDone = false;
		

	public float _time = 45;
	public Levels.LevelType _levelType = Levels.LevelType.SUMMER;

	public float _cameraMinX = -123;
	public float _cameraMaxX = 103;
	float _cameraMinY = 1.5f;
	float _cameraMaxY = 30;
	
	public float _sideAppearMinTime = 5;
	public float _sideAppearMaxTime = 20;

	public GameObject _getReadyText;
	public Gun _gun;
	
	public AudioClip _soundGetReadyCountdown3;
	public AudioClip _soundGetReadyCountdown2;
	public AudioClip _soundGetReadyCountdown1;
	public AudioClip _soundGetReadyCountdownGo;
	public AudioClip _soundNearEnd;
	public AudioClip _soundEnd;
	public AudioClip _easterUnlocked;
	
	public AudioClip[] _soundHitTin;
	public AudioClip[] _soundHitGeneric;
	public AudioClip[] _soundHitFlower;
	public AudioClip[] _soundHitEgg;
	public AudioClip[] _soundHitChicken;
	public AudioClip[] _soundHitBalloon;
	public AudioClip[] _soundHItApple;
	public AudioClip _soundHitBees;
	
	public AudioControllerClass _levelMusic;
	public AudioControllerClass _levelFinalMusic;
	
	bool _paused = false;

	public GameObject _pauseMenu;
	public GameObject _pauseMenuCenter;

	public GameObject _finishMenu;
	public SpriteText _finishName;
	public SpriteText _finishPoints;
	
	public GameObject _bossChicken;
	
	public GameObject _positivePointsObject;
	public GameObject _negativePointsObject;
	public ParticleEmitter[] _emitter;
	
	public SpriteText _timerText;
	public SpriteText _pointsText;
	
	public SpriteText _gameOverText;
	public PackedSprite _gameOverBadge; 
	
	public int _eggsLeft = 20;

	public UITextField _nameField;
	
	public Camera _guiCamera;
	
	private ButtonState []_touches = new ButtonState [10];
	private Vector2 []_touchesPos = new Vector2[10];	
	
	public ParticleSystem _balloonRedDeadParticles;
	public ParticleSystem _balloonGreenDeadParticles;
	public ParticleSystem _balloonBlueDeadParticles;
	public ParticleSystem _eggDeadParticles;
	public ParticleSystem _canDeadParticles;
	public ParticleSystem _birdDeadParticles;
	public ParticleSystem _flowerDeadParticles;
	public ParticleSystem _appleDeadParticles;
	public ParticleSystem _bossDeadParticles;
	
	public ParticleSystem _piratesBarrelParticles;
	public ParticleSystem _piratesGoldParticles;
	public ParticleSystem _piratesCoconutParticles;
	

	public void Awake()
	{
	    _startingDone = false;
		
		_finishMenu.SetActiveRecursively(false);
		
		_pauseMenu.SetActiveRecursively(false);
	}
	
	bool _cameraLocked = false;
	
	State _state;
	
	
	
	int _points = 0;	
    
	public void Start () 
	{	
		_gameOverBadge.gameObject.active = false;
		
#if UNITY_ANDROID && !UNITY_EDITOR		
		EtceteraAndroid.hideProgressDialog();	
#endif
		
		_pointsText.Text = _points + "";
		_timerText.Text = _time.ToString("0.00");
		
	    StartCoroutine("StartGame");
	}
	
	public void OnEnable()
	{
		// Listen to relevant events
		FingerGestures.OnFingerSwipe += OnFingerSwipe;
#if UNITY_ANDROID && !UNITY_EDITOR
		EtceteraAndroidManager.promptCancelledEvent += OnHighscoreCancelled;
		EtceteraAndroidManager.promptFinishedWithTextEvent += OnHighscorePrompt;
		
		// Subscribe to events
		FacebookAndroidManager.authDidFailEvent += OnFacebookFailAuth;
		FacebookAndroidManager.authDidSucceedEvent += OnFacebookSucceedAuth;
		FacebookAndroidManager.dialogDidFailEvent += OnFacebookDlgFail;
		FacebookAndroidManager.dialogDidSucceedEvent += OnFacebookDlgSucceed;
#endif
	}

	public void OnDisable()
	{
		FingerGestures.OnFingerSwipe -= OnFingerSwipe;
#if UNITY_ANDROID && !UNITY_EDITOR
		EtceteraAndroidManager.promptCancelledEvent -= OnHighscoreCancelled;
		EtceteraAndroidManager.promptFinishedWithTextEvent -= OnHighscorePrompt;
		
		// Unsubscribe from events
		FacebookAndroidManager.authDidFailEvent -= OnFacebookFailAuth;
		FacebookAndroidManager.authDidSucceedEvent -= OnFacebookSucceedAuth;
		FacebookAndroidManager.dialogDidFailEvent -= OnFacebookDlgFail;
		FacebookAndroidManager.dialogDidSucceedEvent -= OnFacebookDlgSucceed;
#endif
	}
	
	void OnHighscoreCancelled()
	{
#if UNITY_ANDROID && !UNITY_EDITOR		
		EtceteraAndroid.showProgressDialog( string.Empty, "Loading...");
#endif
		Application.LoadLevel( "mainMenuScene");
	}

	void OnHighscorePrompt( string text)
	{
#if UNITY_ANDROID && !UNITY_EDITOR
		EtceteraAndroid.showToast( "Name set: "  + text, true );
#endif
		_nameField.Text = text;
	}
	
	public IEnumerator StartGame()
	{		
		_getReadyText.SetActiveRecursively(false);
		
		if(!noIntro)
		{
			yield return new WaitForSeconds (0.5f);
			AudioSource.PlayClipAtPoint( _soundGetReadyCountdown3, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			_getReadyText.GetComponent<SpriteText>().Text = "Get Ready!\n3";
			_getReadyText.SetActiveRecursively(true);
			yield return new WaitForSeconds (0.5f);
			_getReadyText.SetActiveRecursively(false);
			
			yield return new WaitForSeconds (0.5f);
			AudioSource.PlayClipAtPoint( _soundGetReadyCountdown2, Vector3.zero, VolumeControllerBehaviour._soundVolume);		
			_getReadyText.GetComponent<SpriteText>().Text = "Get Ready!\n2";
			_getReadyText.SetActiveRecursively(true);
			yield return new WaitForSeconds (0.5f);
			_getReadyText.SetActiveRecursively(false);
			
			yield return new WaitForSeconds (0.5f);
			AudioSource.PlayClipAtPoint( _soundGetReadyCountdown1, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			_getReadyText.GetComponent<SpriteText>().Text = "Get Ready!\n1";
			_getReadyText.SetActiveRecursively(true);
			yield return new WaitForSeconds (0.5f);
			_getReadyText.SetActiveRecursively(false);
			
			yield return new WaitForSeconds (0.5f);
			AudioSource.PlayClipAtPoint( _soundGetReadyCountdownGo, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			
			_getReadyText.GetComponent<SpriteText>().Text = "Go !";
			_getReadyText.SetActiveRecursively(true);
			
			_levelMusic.FadeIn();
			
			yield return new WaitForSeconds (0.5f);
			
			_getReadyText.SetActiveRecursively(false);
			
		}
		_gun.SetEnabled(true);
		_startingDone = true;
	}
	
	
	public IEnumerator OnEndGame()
	{
		_startingDone = false;
		_time = -1;
		_timerText.Text = Mathf.Max(0, _time).ToString("0.00");
		
		AudioSource.PlayClipAtPoint(_soundEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
				
		_getReadyText.GetComponent<SpriteText>().Text = "Time's up!";
		_getReadyText.SetActiveRecursively(true);
		yield return new WaitForSeconds (3);
		_getReadyText.SetActiveRecursively(false);
		
		Vector3 guiCamPos = _guiCamera.transform.position;
		guiCamPos.x = _finishMenu.transform.position.x;
		guiCamPos.y = _finishMenu.transform.position.y;
		
		_guiCamera.transform.position = guiCamPos;
		
		_finishMenu.SetActiveRecursively(true);		
		
		string msgText = "You achieved " + _points + " Points!";
		_finishPoints.Text = _points.ToString();
		
		LevelSettings settings = Levels.GetLevel(_levelType);
		
		if(_points > settings._scoreGold)
		{
			_gameOverText.Text = "Exceptional!";
			_gameOverBadge.gameObject.active = true;
			_gameOverBadge.PlayAnim(0, 0);
		}
		else if(_points > settings._scoreSilber)
		{
			_gameOverText.Text = "Perfect Score!";
			_gameOverBadge.gameObject.active = true;
			_gameOverBadge.PlayAnim(0, 1);
		}
		else if(_points > settings._scoreBronze)
		{
			_gameOverText.Text = "You Rock!";
			_gameOverBadge.gameObject.active = true;
			_gameOverBadge.PlayAnim(0, 2);
		}
		else if(_points > settings._scoreUnlock)
		{
			_gameOverText.Text = "Well done!";
			_gameOverBadge.gameObject.active = false;
		}
		else
		{
			_gameOverText.Text = "You can do better!";
			_gameOverBadge.gameObject.active = false;
		}
		
#if UNITY_ANDROID && !UNITY_EDITOR
		// Shows a two-button alert dialog with an editText to enter text
		EtceteraAndroid.showAlertPrompt( "Game Over - Highscore!", msgText, "Enter your Name:", string.Empty, "Ok", "Cancel" );
#endif		
	}
	
	Vector3 _guiCamPrePausePosition;
	
	public void OnStartPause()
	{
		_guiCamPrePausePosition = _guiCamera.transform.position;
		
		_paused = true;
		_pauseMenu.SetActiveRecursively(true);
		Time.timeScale = 0.001f;
		
		Vector3 pauseCamPos = _guiCamera.transform.position;
		pauseCamPos.x = _pauseMenuCenter.transform.position.x;
		pauseCamPos.y = _pauseMenuCenter.transform.position.y;
		
		_guiCamera.transform.position = pauseCamPos;
	}
	
	public void OnPauseOk()
	{
		_guiCamera.transform.position = _guiCamPrePausePosition;
		
		_pauseMenu.SetActiveRecursively(false);
		_paused = false;
		Time.timeScale = 1f;

#if UNITY_ANDROID && !UNITY_EDITOR
		EtceteraAndroid.showProgressDialog( string.Empty, "Loading...");
#endif
		Application.LoadLevel ("mainMenuScene");
	}
	
	public void OnPauseCancel()
	{
		_guiCamera.transform.position = _guiCamPrePausePosition;
		
		_pauseMenu.SetActiveRecursively(false);
		_paused = false;
		Time.timeScale = 1f;
	}

	// Update is called once per frame
	public void Update () 
	{
		if(_paused)
		{
			if(Input.GetKeyDown (KeyCode.Escape))
			{
				OnPauseCancel();
			}
			return;
		}
		
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			if(_time >= 0)
			{
				OnStartPause();
			}
			else
			{
				SaveLocalHighscore();
#if UNITY_ANDROID && !UNITY_EDITOR
				EtceteraAndroid.showProgressDialog( string.Empty, "Loading...");
#endif
				Application.LoadLevel ("mainMenuScene");
			}
		}
		
		
		if(!_startingDone)
		{
			return;
		}
		
		if(_time >= 0)
		{
			float prevTime = _time;
			_time -= Time.deltaTime;
			
			if(_time <= 0)
			{
				_startingDone = false;
				_levelFinalMusic.FadeOut();
				StartCoroutine("OnEndGame");
			}
			
			if(prevTime > 15.0 && _time <= 15)
			{
				_levelMusic._fadeTime = 0.5f;
				_levelMusic.FadeOut();
				AudioSource.PlayClipAtPoint( _soundNearEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			}
			
			if(prevTime > 14.5 && _time <= 14.5)
			{
				AudioSource.PlayClipAtPoint( _soundNearEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			}
			
			if(prevTime > 14.0 && _time <= 14)
			{
				AudioSource.PlayClipAtPoint( _soundNearEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			}
			
			if(prevTime > 13.5 && _time <= 13.5)
			{
				AudioSource.PlayClipAtPoint( _soundNearEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
				
				_levelFinalMusic._fadeTime = 0.5f;
				_levelFinalMusic.FadeIn();
			}
			
			if(prevTime > 5.0 && _time <= 5)
			{
				AudioSource.PlayClipAtPoint( _soundNearEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			}
			
			if(prevTime > 4.0 && _time <= 4)
			{
				AudioSource.PlayClipAtPoint( _soundNearEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			}
			
			if(prevTime > 3.0 && _time <= 3)
			{
				AudioSource.PlayClipAtPoint( _soundNearEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			}
			
			if(prevTime > 2.0 && _time <= 2)
			{
				AudioSource.PlayClipAtPoint( _soundNearEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			}
			
			if(prevTime > 1.0 && _time <= 1)
			{
				AudioSource.PlayClipAtPoint( _soundNearEnd, Vector3.zero, VolumeControllerBehaviour._soundVolume);
			}
			
			
			_timerText.Text = Mathf.Max(0, _time).ToString("0.00");
		}
		
		for(int i = 0; i < _touches.Length; ++i)
			_touches[i] = ButtonState.NONE;
						

		if(Input.touchCount > 0)
		{
			foreach( Touch t in Input.touches)
			{			
				if( t.phase == TouchPhase.Began)
					_touches[t.fingerId] = ButtonState.DOWN;
				else if( t.phase == TouchPhase.Ended)
					_touches[t.fingerId] = ButtonState.UP;
				else if( t.phase == TouchPhase.Canceled)
					_touches[t.fingerId] = ButtonState.UP;
				else if( t.phase == TouchPhase.Moved)
					_touches[t.fingerId] = ButtonState.PRESSED;
				else if( t.phase == TouchPhase.Stationary)
					_touches[t.fingerId] = ButtonState.PRESSED;
				
				_touchesPos[t.fingerId] = t.position;				
			}		
		}
		else if( Input.GetMouseButtonDown(0))
		{
			_touches[0] = ButtonState.DOWN;
			_touchesPos[0] = Input.mousePosition;	
		}
		else if( Input.GetMouseButton(0))
		{
			_touches[0] = ButtonState.PRESSED;
			_touchesPos[0] = Input.mousePosition;	
		}
		else if( Input.GetMouseButtonUp(0))
		{
			_touches[0] = ButtonState.UP;
			_touchesPos[0] = Input.mousePosition;	
		}

		if( _touches[0] == ButtonState.DOWN)
		{
			_cursorpressed = true;
			_startedScrolling = false;
			
			_startCursorDown = _touchesPos[0];
			_camStartPosition = Camera.main.transform.position;
		}
		
		if(_cameraLocked)
		{
			_startedScrolling = false;
			_cursorpressed = false;
		}
		
		if( _touches[0] == ButtonState.DOWN || _touches[0] == ButtonState.PRESSED)
		{
			Vector2 currentPos = _touchesPos[0];
			Vector2 dragDistance = CalculateDragDistance( currentPos);
						
			if( dragDistance.magnitude > 20 && !_startedScrolling)
			{	
				_startedScrolling = true;
				_startCursorDown = Input.mousePosition;
			}
			else if( _startedScrolling)
			{
				Vector3 camPos = Camera.main.transform.position;
				camPos.x = Mathf.Clamp(-dragDistance.x * _dragFactor + _camStartPosition.x, _cameraMinX, _cameraMaxX);
				
				Camera.main.transform.position = camPos;
			}
		
		}	
		
		if( _touches[0] == ButtonState.UP)
		{
			if(!_startedScrolling)
			{
				OnFingerTap( 0, _touchesPos[0], 0);
			}
			
			_startedScrolling = false;
			_cursorpressed = false;
		}
		
		for( int i = 1; i < _touches.Length; ++i)
		{
			if( _touches[i] == ButtonState.UP)
			{
				OnFingerTap( 0, _touchesPos[i], 0);
			}
		}
	}
	
	
	
	Vector2 CalculateDragDistance( Vector2 currentPos)
	{	
		float scale = 480.0f / Screen.width;
		
		Vector2 vec = new Vector2();
		
		vec.x = currentPos.x - _startCursorDown.x;
			
		vec *= scale;
		
		return vec;
	}
	
	public void LaunchPoints( Vector3 position, int points)
	{
		if(points >= 0)
		{
			GameObject pointsObj = (GameObject)Instantiate( _positivePointsObject, position + new Vector3( 0, 0, -.1f), Quaternion.identity);
			SpriteText text = pointsObj.GetComponent<SpriteText>();
			text.Text = points + "";
		}
		else
		{
			GameObject pointsObj = (GameObject)Instantiate( _negativePointsObject, position + new Vector3( 0, 0, -.1f), Quaternion.identity);
			SpriteText text = pointsObj.GetComponent<SpriteText>();
			text.Text = points + "";
		}
		
		_points += points;
		
		_pointsText.Text = _points + "";
	}
	
	public void OnFingerTap( int fingerIndex, Vector2 fingerPos, int tapCount) 
	{		
		if( !_startingDone)
			return;

		Vector3 pos = new Vector3( fingerPos.x, fingerPos.y, 0);

		_gun.OnTap(pos);
	}
	
	public void OnFingerSwipe( int fingerIndex, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		if( !_startingDone)
			return;

		CameraBehaviour camBehaviour = Camera.main.GetComponent<CameraBehaviour>();
		
		if( direction == FingerGestures.SwipeDirection.RIGHT)
		{
			camBehaviour.OnScrollRight();
		}
		else if( direction == FingerGestures.SwipeDirection.LEFT)
		{
			camBehaviour.OnScrollLeft();
		}
	}
	
	public void SaveLocalHighscore()
	{
		LevelSettings level = Levels.GetLevel(_levelType);
		
		LocalHighscore highscore = new LocalHighscore();
		highscore.LoadAllHighscores( Levels.GetLevels() );
		
		highscore.AddEntry(level._unityscene, _nameField.Text, _points);
		
		highscore.SaveAllHighscore();		
	}
	
	public void OnRetry()
	{
		SaveLocalHighscore();
		
		LevelSettings level = Levels.GetLevel(_levelType);
#if UNITY_ANDROID && !UNITY_EDITOR		
		EtceteraAndroid.showProgressDialog( string.Empty, "Loading...");
#endif
		Application.LoadLevel (level._unityscene);
	}
	
	public void OnContinue()
	{
		HighscoreBehaviour._action = 2;
		
		HighscoreBehaviour._nameToAdd = _nameField.Text;
		HighscoreBehaviour._levelTypeToAdd = _levelType;
		HighscoreBehaviour._scoreToAdd = _points.ToString();
		
#if UNITY_ANDROID && !UNITY_EDITOR		
		EtceteraAndroid.showProgressDialog( string.Empty, "Loading...");
#endif
		
		Application.LoadLevel ("highscoreScene");
	}
	
	public void OnPublish()
	{	
		HighscoreBehaviour._action = 1;
		
		HighscoreBehaviour._nameToAdd = _nameField.Text;
		HighscoreBehaviour._levelTypeToAdd = _levelType;
		HighscoreBehaviour._scoreToAdd = _points.ToString();
		
#if UNITY_ANDROID && !UNITY_EDITOR		
		EtceteraAndroid.showProgressDialog( string.Empty, "Loading...");
#endif
			
		Application.LoadLevel ("highscoreScene");		
	}
	
	void PostScoreDlg()
	{
	    string msg = "Yeah, you will never beat my score of " + _points + " in Chicken Blast! Don't even try!";
		
		FacebookAndroid.showPostMessageDialogWithOptions("https://www.facebook.com/GardaDex", "Chicken Blast", "http://media.example/unitytest/chickenblastFacebook.jpg", msg);
	}
	
	public void OnFacebookButton()
	{
		bool isInitialized = FacebookAndroid.init( "YOUR_FACEBOOK_APP_ID" );
		
		if( isInitialized)
		{
			PostScoreDlg();
		}
		else
		{
			FacebookAndroid.showLoginDialog();
		}
	}
	
	private void OnFacebookFailAuth( string querystring)
	{
	    EtceteraAndroid.showAlert("Error", "Facebook authentification failed!", "Ok");
	}
	private void OnFacebookSucceedAuth()
	{
		PostScoreDlg();
	}
	
	private void OnFacebookDlgSucceed(string querystring)
	{
	}
	
	void DialogWasCancelled()
	{
	}
	
	private void OnFacebookDlgFail(string querystring)
	{
	    EtceteraAndroid.showAlert("Error", "Facebook posting failed!", "Ok");
	}
	
	
	public void OnBalloonRedShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _balloonRedDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
		
						
		AudioSource.PlayClipAtPoint( _soundHitBalloon[ Random.Range( 0, _soundHitBalloon.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnBalloonGreenShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _balloonGreenDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
		
						
		AudioSource.PlayClipAtPoint( _soundHitBalloon[ Random.Range( 0, _soundHitBalloon.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnBalloonBlueShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _balloonBlueDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
		
						
		AudioSource.PlayClipAtPoint( _soundHitBalloon[ Random.Range( 0, _soundHitBalloon.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnCanShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _canDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
		
						
		AudioSource.PlayClipAtPoint( _soundHitTin[ Random.Range( 0, _soundHitTin.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnBossShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _bossDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 50);
		
						
		AudioSource.PlayClipAtPoint( _soundHitChicken[ Random.Range( 0, _soundHitChicken.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnEggShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _eggDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
		
						
		AudioSource.PlayClipAtPoint( _soundHitEgg[ Random.Range( 0, _soundHitEgg.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
		
		_eggsLeft--;
		if(_eggsLeft == 0)
		{
			StartCoroutine("EnableBossChicken");
		}
	}
	
	public IEnumerator EnableBossChicken()
	{
		AudioSource.PlayClipAtPoint( _easterUnlocked, Vector3.zero, VolumeControllerBehaviour._soundVolume);
		
		if(_levelType == Levels.LevelType.EASTER)
		{
			_getReadyText.GetComponent<SpriteText>().Text = "EASTER\nBonus!";
		}
		else if(_levelType == Levels.LevelType.SUMMER)
		{
			_getReadyText.GetComponent<SpriteText>().Text = "Boss Ship\nUnlocked!";

		}
		else
		{
			throw new MissingComponentException("Unvalid level type for boss!");
		}
		
		_getReadyText.SetActiveRecursively(true);
		
		_emitter[0].gameObject.SetActiveRecursively(true);
		yield return new WaitForSeconds (0.5f);
		_getReadyText.SetActiveRecursively(false);
		_emitter[1].gameObject.SetActiveRecursively(true);
		
		yield return new WaitForSeconds (0.5f);
		_getReadyText.SetActiveRecursively(true);
		_emitter[2].gameObject.SetActiveRecursively(true);		
		yield return new WaitForSeconds (0.5f);
		_getReadyText.SetActiveRecursively(false);
		_emitter[3].gameObject.SetActiveRecursively(true);
		
		yield return new WaitForSeconds (0.5f);
		_emitter[0].emit = false;
		_emitter[1].emit = false;
		_emitter[2].emit = false;
		_emitter[3].emit = false;
		
		Vector3 bossPos = _bossChicken.transform.position;
		
		if(_levelType == Levels.LevelType.EASTER)
		{
			_cameraLocked = true;
			bossPos.x = Camera.main.transform.position.x;
		}
		
		_bossChicken.transform.position = bossPos;
		_bossChicken.SetActiveRecursively(true);
	}
	
	public void OnBossChickenWeg()
	{
		_cameraLocked = false;
	}
	
	public void OnBirdShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _birdDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
		
		float soundVol = VolumeControllerBehaviour._soundVolume;
		
		if(position.z < 95)
		{
			// do nothing
		}
		else if(position.z < 150)
		{
			soundVol = soundVol * 0.5f;
		}
		else
		{
			soundVol = soundVol * 0.3f;
		}
						
		AudioSource.PlayClipAtPoint( _soundHitChicken[ Random.Range( 0, _soundHitChicken.Length) ], Vector3.zero, soundVol);
	}
	
	public void OnFowerShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _flowerDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
						
		AudioSource.PlayClipAtPoint( _soundHitFlower[ Random.Range( 0, _soundHitFlower.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnAppleShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _appleDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
						
		AudioSource.PlayClipAtPoint( _soundHItApple[ Random.Range( 0, _soundHItApple.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnBeesShot( Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _appleDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
						
		AudioSource.PlayClipAtPoint( _soundHitBees, Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnBarrelShot(Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _piratesBarrelParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
						
		AudioSource.PlayClipAtPoint( _soundHitFlower[ Random.Range( 0, _soundHitFlower.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
		
		_eggsLeft--;
		if(_eggsLeft == 0)
		{
			StartCoroutine("EnableBossChicken");
		}
	}
	
	public void OnGoldShot(Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _piratesGoldParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
						
		AudioSource.PlayClipAtPoint( _soundHitTin[ Random.Range( 0, _soundHitTin.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnCoconutShot(Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _piratesCoconutParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
						
		AudioSource.PlayClipAtPoint( _soundHitFlower[ Random.Range( 0, _soundHitFlower.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnSharkShot(Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _appleDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
						
		AudioSource.PlayClipAtPoint( _soundHitBees, Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public void OnBossShipShot(Vector3 position)
	{
		GameObject particles = (GameObject)Instantiate( _canDeadParticles.gameObject, position, Quaternion.identity);
		ParticleSystem part = particles.GetComponent<ParticleSystem>();
		part.Emit( 30);
						
		AudioSource.PlayClipAtPoint( _soundHitFlower[ Random.Range( 0, _soundHitFlower.Length) ], Vector3.zero, VolumeControllerBehaviour._soundVolume);
	}
	
	public const int BUTTON_SCALE = 32;
		
	#region Unity GUI
	
	bool isTablet ()
	{
	  if(Screen.width >= 1000 || Screen.height >= 1000)
		{
			return true;
		}
		return false;	  		
	}
	
	public GUIStyle buttonStyle;

	public Texture _crossTexture;
	
	public void OnGUI()
	{	
		if(_isPro)
		{
			return;
		}
		
		float screenDensity = AdMobAndroid.getScreenDensity();
				
		float guiScale = Screen.width / 480.0f;
		
		Rect buttonRect = new Rect(0,0, BUTTON_SCALE * guiScale, BUTTON_SCALE * guiScale);
		
		if(isTablet())
		{
			buttonRect.x= Screen.width - 300 * screenDensity - BUTTON_SCALE * guiScale;
			buttonRect.y = 5 * guiScale;
		}
		else
		{
			buttonRect.x = Screen.width - 320 * screenDensity - BUTTON_SCALE * guiScale;
			buttonRect.y = 5 * guiScale;
		}
		
		if(GUI.Button( buttonRect, _crossTexture, buttonStyle ))
		{
			Application.OpenURL("market://details?id=com.GardaDex.ChickenBlastPro");
		}
	}
	
	#endregion
}
