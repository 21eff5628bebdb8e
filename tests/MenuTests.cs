/*
 * Checks the background music loop and the difficulty board. The music should play at 2.75 s, 5.5
 * s and so on, so 2.7 s of frames hear nothing and the next 0.1 s hears one play. Deactivating its
 * object drops its coroutines and takes it out of Time.Frame, which silences it. The difficulty
 * test follows one save through first launch, a Hard click, a remote override of Hard's damage and
 * a reset to Easy.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MusicAndDifficultyTests {
	[Fact]
	public void MusicLoopReplaysTheClipEvery275SecondsWhileActive()
	{
		World.New();
		AudioSource source = World.Add<AudioSource>("Music");
		source.clip = new AudioClip { name = "theme" };
		source.gameObject.AddComponent<BGMusicLoop>();
		int Plays(float seconds) => Regex.Matches(World.Output(() => World.Run(seconds)), "play theme").Count;

		Assert.Equal(0, Plays(2.7f));
		Assert.Equal(1, Plays(0.1f));
		Assert.Equal(0, Plays(2.6f));
		Assert.Equal(1, Plays(0.2f));
		source.gameObject.SetActive(false);
		Assert.Equal(0, Plays(3f));
	}

	/// <summary>
	/// Adds a Difficulty with a hidden board and four buttons, then runs one frame so its Start
	/// runs.
	/// </summary>
	static Difficulty Board()
	{
		Difficulty difficulty = World.Add<Difficulty>("Difficulty");
		difficulty.DifficultyBoard = new GameObject("Board");
		difficulty.DifficultyBoard.SetActive(false);
		difficulty.buttonFilled = new Sprite();
		difficulty.buttonEmpty = new Sprite();
		difficulty.easybutton = World.Add<Button>();
		difficulty.mediumbutton = World.Add<Button>();
		difficulty.hardbutton = World.Add<Button>();
		difficulty.impossiblebutton = World.Add<Button>();
		World.Run(0.02f);
		return difficulty;
	}

	/// <summary>
	/// Sprite is a class, so == compares references; the filled and empty sprites are separate
	/// instances and can be told apart.
	/// </summary>
	static bool[] Filled(Difficulty d) => new[] { d.easybutton, d.mediumbutton, d.hardbutton, d.impossiblebutton }.Select(b => b.image.sprite == d.buttonFilled).ToArray();

	[Fact]
	public void DifficultyBoardOpensOnFirstLaunchAndSavesTheChoice()
	{
		World.New();
		Difficulty difficulty = Board();
		Assert.True(difficulty.DifficultyBoard.activeSelf);
		Assert.True(difficulty.GUIup);
		Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(new[] { false, true, false, false }, Filled(difficulty));
		Assert.Equal(1.5f, Difficulty.spawnInterval);

		difficulty.Hard();
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(new[] { false, false, true, false }, Filled(difficulty));
		Assert.Equal((1f, 1f, 1f, 1.25f), (Difficulty.reduction, Difficulty.damage, Difficulty.spawnInterval, Difficulty.healthpickUpIncrease));

		File.WriteAllText("RemoteSettings.txt", "DifficultyDamage_Hard=3.5");
		RemoteSettings.ForceUpdate();
		Assert.Equal(3.5f, Difficulty.damage);

		PlayerPrefs.SetInt("Difficulty", 0);
		difficulty.SetGUI();
		Assert.False(difficulty.GUIup);
		Assert.Equal(new[] { true, false, false, false }, Filled(difficulty));

		Assert.False(Board().DifficultyBoard.activeSelf);
	}
}
