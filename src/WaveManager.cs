/*
 * Runs a level on a clock: each frame adds the frame time to totalTimeUsed and starts every wave
 * whose start time has passed. Once the clock exceeds totalLevelTime, the win sequence begins a
 * single time. Spawners report the enemies they place into per-key lists. Start and the win both
 * send analytics with the level and the saved loadout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class WaveManager : MonoBehaviour
{

	[System.Serializable]
	public class Wave
	{
		public WaveManager managerRef;
		
		[SerializeField]
		public List<SpawnMethod> spawnMethods;

		public float waveLength;
		
		public float waveStartTime;
	
		public Wave(WaveManager manager)
		{
			managerRef = manager;
			Started = false;
		}
		
		/// <summary>
		/// Set once by StartWave so HandleWaves starts each wave only one time.
		/// </summary>
		public bool Started { get; private set; }

		public void StartWave()
		{
			Started = true;

			// Every spawn method is handed this wave before it starts spawning.
			foreach (SpawnMethod spawnMethod in spawnMethods)
			{
				spawnMethod.Initialize(this);
				spawnMethod.StartSpawn();
			}
		}
	}

	public List<GameObject> availableEnemies;
	public List<SpawnMethod> availableSpawnMethods;
	
	[HideInInspector]
	public List<Wave> waves;
	public float totalLevelTime;
	public float totalTimeUsed;

	private bool won;
	public GameObject WonButton;
	public Dictionary<string,List<GameObject>> MaxEnemies = new Dictionary<string, List<GameObject>>();
	GameObject playerShip;

	private void HandleWaves()
	{
		totalTimeUsed += Time.deltaTime;
		foreach (var wave in waves)
		{
			// Strictly later: with waveStartTime 5 the wave starts on the first frame where the
			// clock passes 5.
			if (!wave.Started && wave.waveStartTime < totalTimeUsed)
			{
				wave.StartWave();
			}
		}
	}

	// Update is called once per frame
	void Update () {
		HandleWaves();
		// won blocks a second coroutine on later frames, since the clock keeps growing.
		if (totalTimeUsed > totalLevelTime && !won)
		{
			won = true;
			StartCoroutine(YouWon());
		}
	}

	void Start()
	{
		//analytics
		string eventName = "LevelStart";
		Analytics.CustomEvent(eventName, new Dictionary<string, object>()
			{
				{"Level", SceneManager.GetActiveScene().name},
				{"PrimaryWeapon", GameSaveManager.Instance.CurrentPrimaryWeaponID},
				{"Secondary", GameSaveManager.Instance.CurrentSecondaryWeaponID},
				{"TotalEnergy", GameSaveManager.Instance.CurrentTotalEnergy},
			{"Ability", GameSaveManager.Instance.CurrentAbilityID},
			{"Armor", GameSaveManager.Instance.CurrentArmor},
			{"Damage", GameSaveManager.Instance.CurrentDamage},
			{"EnergyRegen", GameSaveManager.Instance.CurrentEnergyRegen},
			{"MaxHealth", GameSaveManager.Instance.CurrentMaxHealth}
				
			});
		playerShip = GameObject.Find("Ship");
	}

	public void AddToScreenList(string key, GameObject obj)
	{

		//calls from child spawners
		if (!MaxEnemies.ContainsKey(key))
		{
			MaxEnemies[key] = new List<GameObject>();
		}
		
		MaxEnemies[key].Add(obj);
	}

	/// <summary>
	/// The key must already exist from AddToScreenList; an unknown key throws KeyNotFoundException.
	/// </summary>
	public void RemoveFromScreenList(string key, GameObject obj)
	{
		MaxEnemies[key].Remove(obj);
	}

	private IEnumerator YouWon()
	{
		
		GameSaveManager.Instance.Save();
		string eventName = "LevelPass";
		Analytics.CustomEvent(eventName, new Dictionary<string, object>()
		{
			{"Level", SceneManager.GetActiveScene().name},
			{"PrimaryWeapon", GameSaveManager.Instance.CurrentPrimaryWeaponID},
			{"Secondary", GameSaveManager.Instance.CurrentSecondaryWeaponID},
			{"TotalEnergy", GameSaveManager.Instance.CurrentTotalEnergy},
			{"Ability", GameSaveManager.Instance.CurrentAbilityID},
			{"Armor", GameSaveManager.Instance.CurrentArmor},
			{"Damage", GameSaveManager.Instance.CurrentDamage},
			{"EnergyRegen", GameSaveManager.Instance.CurrentEnergyRegen},
			{"MaxHealth", GameSaveManager.Instance.CurrentMaxHealth}

				
		});
		
		GameObject.Find("Ship").GetComponent<ShipMovement>().YouWon();
		// Waiting before setting timeScale to 0 matters, as WaitForSeconds uses scaled time and
		// would not finish once time is stopped.
		yield return new WaitForSeconds(2f);
		Time.timeScale = 0;
		WonButton.SetActive(true);
	}

}
