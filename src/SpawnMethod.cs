using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns copies of its enemy at its position every Difficulty.spawnInterval seconds while its wave
/// lasts.
/// </summary>
public class SpawnMethod : MonoBehaviour {
	public GameObject enemy;
	protected WaveManager.Wave wave;

	public void Initialize(WaveManager.Wave wave)
	{
		this.wave = wave;
	}

	public void StartSpawn()
	{
		StartCoroutine(Spawn(wave));
	}

	/// <summary>
	/// Each copy is added to the wave's manager under the enemy's name.
	/// </summary>
	IEnumerator Spawn(WaveManager.Wave wave) {
		for (float time = 0; time < wave.waveLength; time += Difficulty.spawnInterval) {
			GameObject copy = Instantiate(enemy);
			copy.transform.position = transform.position;
			wave.managerRef.AddToScreenList(enemy.name, copy);
			yield return new WaitForSeconds(Difficulty.spawnInterval);
		}
	}
}
