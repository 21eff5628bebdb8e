/*
 * Holds the current difficulty tuning as static values that other code can read. The values come
 * from one of four levels, chosen by an index saved in PlayerPrefs under "Difficulty". Each
 * selection method saves the index and repaints the four buttons so only the chosen one shows the
 * filled sprite. It then reloads the values from RemoteSettings, with the per-level arrays as
 * fallbacks. The reload also runs at Start and whenever RemoteSettings finishes an update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;


public class Difficulty : MonoBehaviour {
	public static Difficulty Instance;
	public bool GUIup = false;
	public GameObject DifficultyBoard;

	/// <summary>
	/// The four arrays below are indexed in step with these names, so index 2 pairs "Hard" with
	/// reduction 1, damage 1 and spawn interval 1.
	/// </summary>
	public static readonly string[] difficultyOptions = new string[]{"Easy","Medium","Hard","Impossible"};
	protected static readonly float[] defaultReductions = new float[]{0.5f,0.75f,1f,1.25f};
	protected static readonly float[] defaultDamage = new float[]{1.55f,1.25f,1f,0.75f};
	protected static readonly float[] defaultSpawnInterval = new float[]{2f,1.5f,1f,0.75f};
	protected static readonly float[] defaultHealthpickUpIncrease = new float[]{1f,1f,1.25f,1.8f};
	
	/// <summary>
	/// These start at the Easy column; healthpickUpIncrease has no initializer and stays 0 until
	/// SetDifficultyFromRemote first runs.
	/// </summary>
	public static float reduction = 0.5f;
	public static float damage = 1.55f;
	public static float spawnInterval = 2f;

	public Sprite buttonFilled;
	public Sprite buttonEmpty;
	public Button easybutton;
	public Button mediumbutton;
	public Button hardbutton;
	public Button impossiblebutton;

	/// <summary>
	/// Flips GUIup after repainting the buttons from the saved index; it does not show or hide
	/// DifficultyBoard itself.
	/// </summary>
	public void SetGUI() {
		SetProperSelected();
		if (GUIup == true) {
			GUIup = false;


		} else {
			GUIup = true;


		}

	}

    public static float healthpickUpIncrease;

	// Use this for initialization
	void Start () {
		Instance = this;
		
		RemoteSettings.Completed += HandleRemoteSettings;
		SetDifficultyFromRemote();
		
		// A missing key reads as 0, so on first run Medium is saved and the board is shown once
		// before the flag is set to 1.
		if (PlayerPrefs.GetInt("HaventSetDifficulty") == 0)
		{
			Medium();
			Instance.GUIup = true;
			DifficultyBoard.SetActive(true);
			PlayerPrefs.SetInt("HaventSetDifficulty", 1);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnDestroy ()
	{
		// Unsubscribing keeps the static event from calling into this destroyed component.
		RemoteSettings.Completed -= HandleRemoteSettings;
	}

	private void HandleRemoteSettings(bool wasupdated, bool settingsChanged, int servervalue)
	{
		SetDifficultyFromRemote();
	}

	private void SetDifficultyFromRemote()
	{
		// Falls back to index 1 (Medium) when nothing is saved; for Hard the keys become, for
		// example, "DifficultyReduction_Hard", with default 1.
		int currentDifficulty = PlayerPrefs.GetInt("Difficulty", 1);
		reduction = RemoteSettings.GetFloat("DifficultyReduction_" + difficultyOptions[currentDifficulty],defaultReductions[currentDifficulty]);
		damage  = RemoteSettings.GetFloat("DifficultyDamage_"+ difficultyOptions[currentDifficulty],defaultDamage[currentDifficulty]);
		spawnInterval = RemoteSettings.GetFloat("DifficultySpawnInterval_"+ difficultyOptions[currentDifficulty],defaultSpawnInterval[currentDifficulty]);
		healthpickUpIncrease = RemoteSettings.GetFloat("HealthpickUpIncrease_"+ difficultyOptions[currentDifficulty],defaultHealthpickUpIncrease[currentDifficulty]);

		Debug.Log(string.Join(",", RemoteSettings.GetKeys()));

		print(string.Format("Difficulty:{0},  reduction: {1}, damage: {2}, spawnInterval: {3}, healthpickUpIncrease: {4} ", difficultyOptions[currentDifficulty], reduction, damage,spawnInterval,healthpickUpIncrease));
	}

	private void ClearAllButtons()
	{
		easybutton.image.sprite = buttonEmpty;
		mediumbutton.image.sprite = buttonEmpty;
		hardbutton.image.sprite = buttonEmpty;
		impossiblebutton.image.sprite = buttonEmpty;
	}
	public void SetProperSelected()
	{
		ClearAllButtons();
		if(PlayerPrefs.GetInt("Difficulty") == 0) {
			easybutton.image.sprite = buttonFilled;
		} else if(PlayerPrefs.GetInt("Difficulty") == 1) {
			mediumbutton.image.sprite = buttonFilled;
		} else if(PlayerPrefs.GetInt("Difficulty") == 2) {
			hardbutton.image.sprite = buttonFilled;
		} else if(PlayerPrefs.GetInt("Difficulty") == 3) {
			impossiblebutton.image.sprite = buttonFilled;
		}
	}

	public void Easy()
	{
		PlayerPrefs.SetInt("Difficulty", 0);
		ClearAllButtons();
		easybutton.image.sprite = buttonFilled;
		SetDifficultyFromRemote();
	}

	public void Medium()
	{
		PlayerPrefs.SetInt("Difficulty", 1);
		ClearAllButtons();
		mediumbutton.image.sprite = buttonFilled;
		SetDifficultyFromRemote();
	}

	public void Hard()
	{
		PlayerPrefs.SetInt("Difficulty", 2);
		ClearAllButtons();
		hardbutton.image.sprite = buttonFilled;
		SetDifficultyFromRemote();
	}

	public void Impossible()
	{
		PlayerPrefs.SetInt("Difficulty", 3);
		ClearAllButtons();
		impossiblebutton.image.sprite = buttonFilled;
		SetDifficultyFromRemote();
	}
}
