using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EZCameraShake;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scenes as Unity would and runs their frames.
/// </summary>
static class World {
	/// <summary>
	/// A new scene with no saved prefs and no remote settings.
	/// </summary>
	public static void New(string scene = "Test")
	{
		File.Delete("PlayerPrefs.txt");
		File.Delete("RemoteSettings.txt");
		PlayerPrefs.Reload();
		RemoteSettings.ForceUpdate();
		SceneManager.LoadScene(scene);
		Time.timeScale = 1;
	}

	public static T Add<T>(string name = "", Component parent = null) where T : Component, new()
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent?.transform);
		return obj.AddComponent<T>();
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Time.step); i++) Time.Frame();
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// A scene with a camera at rest at the origin.
	/// </summary>
	public static void Camera()
	{
		New();
		Add<CameraShaker>("Camera");
	}

	/// <summary>
	/// The camera's largest distance from rest over that many seconds, after a frame for the
	/// camera to follow its shakes.
	/// </summary>
	public static float Shake(float seconds)
	{
		float most = 0;
		Time.Frame();
		for (int i = 0; i < Math.Round(seconds / Time.step); i++)
		{
			Time.Frame();
			most = Math.Max(most, CameraShaker.Instance.transform.position.magnitude);
		}
		return most;
	}
}
