/*
 * Runs a tap game with four slots. The ready button starts a 3-2-1 countdown, after which a fish
 * is spawned into a random empty slot every _repeatTime seconds and tweened up and back down.
 * Tapping a slot's button removes its fish and adds a point, or zeroes the score if the fish came
 * from prefab 1. A prefab-0 fish that completes its fall untapped ends the game, saves a new best
 * to PlayerPrefs and resets the board. Buttons, slots and prefabs are paired by index, so btnFishs
 * and mItems need four entries each.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class JinLiManager : MonoBehaviour {

	public UILabel mLabTime;
	public UILabel mLabScore;
	public GameObject btnBack;
	public GameObject btnReady;
	public AudioClip sound_fish;
	public AudioSource sound_time;
	public UILabel totalScore;
	public AudioSource sound_gameEnd;
	public AudioSource sound_bgMusic;

	private int _score;
	/// <summary>
	/// Writing the score also refreshes mLabScore, so every score change must go through this
	/// property.
	/// </summary>
	private int n_Score
	{
		get { return _score; }
		set 
		{
			_score = value;
			mLabScore.text = "得分:" + _score;
		}
	}

	private int _numFish;
	private int n_NumFish
	{
		get { return _numFish; }
		set
		{
			_numFish = value;
			// Spawn speed rises with taps: for example, 41 taps give 0.9 seconds and 101 give 0.6
			// seconds.
			if(_numFish > 100)
			{
				_repeatTime = 0.6f;
			}
			else if(_numFish > 80)
			{
				_repeatTime = 0.7f;
			}
			else if(_numFish > 60)
			{
				_repeatTime = 0.8f;
			}
			else if(_numFish > 40)
			{
				_repeatTime = 0.9f;
			}
			else
			{
				_repeatTime = 1.0f;
			}
		}
	}

	public GameObject[] btnFishs = new GameObject[4];

	public Transform[] mItems = new Transform[4];

	public GameObject[] mPrefab = new GameObject[2];

	private float _repeatTime = 1.0f;

	void Awake()
	{
		mLabTime.text = string.Empty;
		n_Score = 0;
		n_NumFish = 0;
		totalScore.text = string.Empty;
		
		UIEventListener.Get(btnBack).onClick = OnBtnBackClick;
		UIEventListener.Get(btnReady).onClick = onBtnReadyClick;
		for (int i = 0; i < 4; i++) 
		{
			UIEventListener.Get (btnFishs [i]).onClick = OnBtnFishClick;
		}

		// The prefabs are templates that stay hidden; ShowFish activates each clone it makes.
		for (int i = 0; i < mPrefab.Length; i++) 
		{
			mPrefab[i].SetActive(false);
		}
	}

	void Start () 
	{
		n_Score = 0;
		n_NumFish = 0;
		totalScore.text = string.Empty;
		Reset ();
	}

	void OnDestroy ()
	{
		StopCoroutine (TimeClock ());
		StopCoroutine (PlayGameEndSound ());
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	void Reset()
	{
		mLabTime.text = string.Empty;
		btnReady.SetActive (true);
		SetBtnFishStatus (false);
		StopCoroutine (TimeClock ());
		CancelInvoke ("InvokeCreateFish");

		for (int i = 0; i < 4; i++) 
		{
			if (mItems [i].childCount > 0) 
			{
				// Destroy takes effect at the end of the frame, so childCount stays fixed and this
				// loop visits every child.
				for (int j = 0; j < mItems[i].childCount; j++) 
				{
					Transform tmpChild = mItems[i].GetChild(j);
					tmpChild.DOKill(false);
					Destroy(tmpChild.gameObject);
				}
			}
		}
	}

	void OnBtnBackClick(GameObject obj)
	{
		Application.Quit ();
	}

	void onBtnReadyClick(GameObject obj)
	{
		btnReady.SetActive (false);
		n_Score = 0;
		n_NumFish = 0;
		totalScore.text = string.Empty;
		StartCoroutine (TimeClock ());
	}

	IEnumerator TimeClock()
	{
		int tmpNum = 3;
		while(tmpNum >= 0)
		{
			mLabTime.text = tmpNum.ToString();
			if(tmpNum == 0)
			{
				mLabTime.text = string.Empty;
				GameStart();
				break;
			}
			sound_time.Play();
			yield return new WaitForSeconds(1.0f);
			tmpNum--;
		}
	}

	void OnBtnFishClick(GameObject obj)
	{
		string tmpStr = obj.name;
		// The button's last name character picks the slot; for example, a name ending in 2 maps to
		// mItems[2].
		int tmpIndex = int.Parse(tmpStr.Substring (tmpStr.Length - 1, 1));
		if (mItems [tmpIndex].childCount > 0) 
		{
			bool scored = true;
			for (int i = 0; i < mItems[tmpIndex].childCount; i++) 
			{
				Transform tmpChild = mItems[tmpIndex].GetChild(i);
				// Clones are named after their prefab index, so a child named 1 is a penalty fish
				// that zeroes the score.
				if(scored && int.Parse(tmpChild.name) == 1)
				{
					scored = false;
				}
				tmpChild.DOKill(false);
				Destroy(tmpChild.gameObject);
			}
			n_Score = scored ? (n_Score + 1) : 0;
			// Any successful tap counts toward n_NumFish, even a penalty one, which shortens the
			// spawn interval.
			n_NumFish++;
		}
	}

	/// <summary>
	/// 设置Item点击状态
	/// </summary>
	void SetBtnFishStatus(bool _status = false)
	{
		for (int i = 0; i < 4; i++) 
		{
			BoxCollider tmpBoxCollider = btnFishs[i].GetComponent<BoxCollider>();
			UISprite tmpSprite = btnFishs[i].GetComponent<UISprite>();
			tmpBoxCollider.enabled = _status;
			tmpSprite.color = _status ? Color.white : Color.grey;
		}
	}

	void GameStart()
	{
		SetBtnFishStatus (true);
		Invoke ("InvokeCreateFish", 0);
	}

	void GameEnd()
	{
		CancelInvoke ("InvokeCreateFish");
		Reset ();

		string tmpKey = "JinLiScore";
		int tmpScore = PlayerPrefs.GetInt (tmpKey, 0);
		if (tmpScore < n_Score) 
		{
			PlayerPrefs.SetInt(tmpKey, n_Score);
		}
		totalScore.text = string.Format ("当前得分:{0},历史最高分:{1}", n_Score, tmpScore);
		StartCoroutine (PlayGameEndSound ());
	}

	IEnumerator PlayGameEndSound()
	{
		sound_bgMusic.Pause ();
		sound_gameEnd.Play ();
		yield return new WaitForSeconds(1.5f);
		sound_bgMusic.Play ();
	}

	void InvokeCreateFish()
	{
		int tmpIndex = Random.Range(0, 4);
		ShowFish (tmpIndex);

		// Rescheduling on each call rereads _repeatTime, so a speed change takes effect from the
		// next spawn.
		CancelInvoke ("InvokeCreateFish");
		Invoke ("InvokeCreateFish", _repeatTime);
	}

	void ShowFish(int _index)
	{
		// An occupied slot skips this spawn, but the timer is still rescheduled.
		if (mItems [_index] == null || mItems[_index].childCount > 0)
			return;

		// Range 0..2 modulo 2 yields 0, 1, 0, so prefab 0 is picked two times in three.
		int tmpFlag = Random.Range (0, 3);
		int tmpIndex = tmpFlag % 2;

		if (mPrefab [tmpIndex] == null)
			return;

		var tmpObj = Instantiate (mPrefab[tmpIndex]);
		var tmpTr = tmpObj.transform;
		tmpObj.name = tmpIndex.ToString();
		tmpTr.parent = mItems [_index];
		tmpTr.localScale = Vector3.one;
		tmpTr.localPosition = new Vector3(0, -100, 0);
		tmpObj.SetActive (true);

		// Each slot gets its own AudioSource, added on first use, so sounds in different slots can
		// overlap.
		AudioSource tmpAudio = mItems[_index].GetComponent<AudioSource>();
		if(tmpAudio == null)
		{
			tmpAudio = mItems[_index].gameObject.AddComponent<AudioSource>();
			tmpAudio.loop = false;
			tmpAudio.playOnAwake = false;
		}
		tmpAudio.clip = sound_fish;
		tmpAudio.Play ();

		tmpTr.DOLocalMoveY (350, 1.0f).SetEase (Ease.OutQuad).OnComplete (() => {
			tmpTr.DOLocalMoveY (-100, 1.0f).SetEase (Ease.InQuad).OnComplete(() => {
				// A tap kills this tween before it completes, so only an untapped prefab-0 fish
				// reaches GameEnd.
				tmpTr.DOKill (false);
				Destroy (tmpObj);

				if(int.Parse(tmpTr.name) == 0)
				{
					GameEnd();
				}
			});
		});
	}
}
