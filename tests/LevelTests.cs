/*
 * Builds a one-wave level with the World helper and steps time to check spawn timing and the win.
 * At 0.75 s between spawns, the wave from 1 s to 3 s spawns at about 1.0, 1.75 and 2.5 s. The next
 * step would come 2.25 s into the wave, past its 2 s length, so the counts read 0, 1, 2 and then
 * 3.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests {
	WaveManager manager;
	Transform ship;
	SpawnMethod spawner;

	/// <summary>
	/// A level on Impossible (0.75 s between spawns): one wave from 1 s to 3 s, won at 4 s.
	/// </summary>
	void Level()
	{
		World.New("Level1");
		// These are stored before Difficulty is added, so its Start reads them.
		PlayerPrefs.SetInt("HaventSetDifficulty", 1);
		PlayerPrefs.SetInt("Difficulty", 3);
		World.Add<Difficulty>();
		ship = World.Add<ShipMovement>("Ship").transform;
		spawner = World.Add<SpawnMethod>();
		spawner.enemy = new GameObject("Drone");
		spawner.transform.position = new Vector3(3, 8, 0);
		manager = World.Add<WaveManager>();
		manager.WonButton = new GameObject("Won");
		manager.WonButton.SetActive(false);
		manager.totalLevelTime = 4;
		manager.waves = new List<WaveManager.Wave> { new WaveManager.Wave(manager) { spawnMethods = new List<SpawnMethod> { spawner }, waveStartTime = 1, waveLength = 2 } };
	}

	int Drones() => manager.MaxEnemies.TryGetValue("Drone", out List<GameObject> drones) ? drones.Count : 0;

	[Fact]
	public void WavesSpawnOnTimeAndTheLevelIsWon()
	{
		Level();
		string started = World.Output(() => World.Run(0.9f));
		Assert.Contains("Analytics: LevelStart Level=Level1", started);
		Assert.Equal(0, Drones());
		World.Run(0.2f);
		Assert.Equal(1, Drones());
		Assert.Equal(spawner.transform.position, manager.MaxEnemies["Drone"][0].transform.position);
		World.Run(0.7f);
		Assert.Equal(2, Drones());
		World.Run(2f);
		Assert.Equal(3, Drones());
		// The save file is expected only once the win at 4 s has happened.
		Assert.False(File.Exists("PlayerPrefs.txt"));

		World.Run(1f);
		Assert.True(File.Exists("PlayerPrefs.txt"));
		Assert.True(ship.position.y > 5);
		Assert.Equal(1, Time.timeScale);
		World.Run(1.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(manager.WonButton.activeSelf);
	}

	[Fact]
	public void TheWinRunsOnceAndEnemiesLeaveTheirList()
	{
		Level();
		// Ten seconds of frames, most of them with time stopped, still print LevelPass once.
		Assert.Single(Regex.Matches(World.Output(() => World.Run(10f)), "LevelPass"));
		Assert.Equal(3, Drones());
		manager.RemoveFromScreenList("Drone", manager.MaxEnemies["Drone"][1]);
		Assert.Equal(2, Drones());
	}
}
