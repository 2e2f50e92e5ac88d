/*
 * Holds the campaign's global state in static members: eight planets with their fixed level
 * definitions and saved progress, the current planet, a 1-based level number, the difficulty, and
 * reward and star counters. Initialize must run first. It builds PlanetCollection by reading each
 * planet's stored progress through GeneratePlanetData, totals the earned stars and subscribes
 * HandleGameEnded to the game manager's end event. On a win, HandleGameEnded credits research and
 * stars for the selected level, unlocks the next level and calls SavePlanetData, which writes the
 * current planet's progress, autosaves and posts the star total to a leaderboard.
 */
using static GameEnums;
using SecPlayerPrefs;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static class to manage settings within the campaign. Selected levels, data, etc. are managed here.
/// </summary>
public static class CampaignManager
{
	/// <summary>
	/// Collection of data for all planets, keyed by the planet.
	/// </summary>
	public static Dictionary<Planets, PlanetData> PlanetCollection { get; private set; }

	/// <summary>
	/// Gets or sets the current planet.
	/// </summary>
	/// <value>The current planet.</value>
	public static Planets CurrentPlanet { get; set; }

	/// <summary>
	/// Gets or sets the selected mode.
	/// </summary>
	/// <value>The selected mode.</value>
	public static Difficulty SelectedDifficulty { get; set; }

	/// <summary>
	/// Gets or sets the selected level index.
	/// </summary>
	/// <value>The selected level.</value>
	public static int SelectedLevel { get; set; }

	/// <summary>
	/// Gets reward available for completing the current level.
	/// </summary>
	/// <value>The available reward.</value>
	public static int AvailableReward;

	/// <summary>
	/// Indicates how many stars should be rewarded. Intended for the mission complete screen.
	/// </summary>
	/// <value>The earned stars.</value>
	public static int EarnedStars;

	/// <summary>
	/// Indicates how many earned stars the player has collected.
	/// </summary>
	public static int TotalStarsEarned;

	/// <summary>
	/// Gets the selected planet's data.
	/// </summary>
	/// <value>The current planet's data.</value>
	public static PlanetData SelectedPlanetData
	{
		// Reading this before Initialize has run fails, because PlanetCollection is still null.
		get { return PlanetCollection[CurrentPlanet]; }
	}

	/// <summary>
	/// Gets the selected level's data.
	/// </summary>
	/// <value>Selected level's data.</value>
	public static LevelData SelectedLevelData
	{
		// SelectedLevel is 1-based, so level 1 reads index 0. On Mercury's 6 levels the valid
		// values are 1 to 6, and 0 or 7 throw IndexOutOfRangeException.
		get { return PlanetCollection[CurrentPlanet].Levels[SelectedLevel - 1]; }
	}

	/// <summary>
	/// Gets the selected level's persisted data.
	/// This data can change based on loaded progress or in-game studies.
	/// </summary>
	/// <value>Selected level's persisted data.</value>
	public static PersistedLevelData SelectedLevelPersistedData
	{
		// Uses the same 1-based index into the saved progress array. That array comes either from
		// storage or from GeneratePlanetData, so it lines up with Levels only while both have the
		// same length.
		get { return PlanetCollection[CurrentPlanet].PersistedData.PersistedLevelData[SelectedLevel - 1]; }
	}

	/// <summary>
	/// Initializes the campaign's settings.
	/// </summary>
	public static void Initialize()
	{
		// Every call resets the difficulty to Normal.
		SelectedDifficulty = Difficulty.Normal;

		// A new dictionary replaces any earlier one, so calling Initialize again also rereads
		// every planet's stored progress.
		PlanetCollection = new Dictionary<Planets, PlanetData>(new PlanetsComparer());

		// Each Add first builds that planet's static level list, then GeneratePlanetData pairs it
		// with the stored progress. Storage must therefore be readable at this point.
		PlanetCollection.Add(Planets.Mercury, GeneratePlanetData(Planets.Mercury, GenerateMercuryLevelData(), 
			"<b>Mercury</b> is the closest planet to the <b>Sun</b> and also the hottest.\r\n\r\nDefeat level" +
			" <b>6</b> to unlock the <b>Sword</b> ability.\r\n\r\nDifficulty: 0.90 - 0.95", Color.yellow, Color.red, new Color(150f / 255f, 150f / 255f, 150f / 255f)));

		PlanetCollection.Add(Planets.Venus, GeneratePlanetData(Planets.Venus, 
			GenerateVenusLevelData(), 
			"<b>Venus</b> is the sister planet to the Earth and also the brightest in the night sky.\r\n\r\nDefeat" +
			" level <b>7</b> to unlock the <b>Napalm</b> ability.\r\n\r\nDifficulty: 0.95 - 1.25", 
			new Color(251f / 255f, 176f / 255f, 59f / 255f), 
			new Color(255f / 255f, 103f / 255f, 0f / 255f), Color.yellow));
		
		// The missions named in this text, 6 and 12, are indexes 5 and 11 of
		// GenerateEarthLevelData. These are the Earth entries that carry boss dictionaries.
		PlanetCollection.Add(Planets.Earth, GeneratePlanetData(Planets.Earth, 
			GenerateEarthLevelData(), 
			"<b>Earth</b> is home to the human empire. It is the backbone of the defense against the invaders." +
			"\r\n\r\nDefeat missions <b>6</b> and <b>12</b> to regain control of important installations to improve " +
			"turret damage.\r\n\r\nDifficulty: 1.25 - 1.80", 
			new Color(51f / 255f, 204f / 255f, 102f / 255f), 
			Color.white, 
			new Color(0f, 255f / 255f, 255f / 255f)));

		PlanetCollection.Add(Planets.Mars, GeneratePlanetData(Planets.Mars, GenerateMarsLevelData(), 
			"<b>Mars</b> was the first planet colonized by Earth. Much industry and science is based out of Mars.\r\n\r\nDefeat mission <b>13</b> to unlock the <b>EMP</b> ability.\r\n\r\nDifficulty: 1.80 - 2.40", 
			new Color(1f, 0, 0), new Color(227f / 255f, 89f / 255f, 39f / 255f), 
			new Color(125 / 255f, 0, 0)));

		PlanetCollection.Add(Planets.Jupiter, GeneratePlanetData(Planets.Jupiter, GenerateJupiterLevelData(),
			"<b>Jupiter</b> is one of the many planets exploited for its natural resources. The enemy horde is" +
			" attacking major installations in orbit around the planet.\r\n\r\nDefeat mission <b>15</b> to unlock the" +
			" <b>Storm</b> ability.\r\n\r\nDifficulty: 2.50 - 3.15", 
			new Color(255f / 255f, 0, 142f / 255f), 
			new Color(167f / 255f, 0, 1f), new Color(100f / 255f, 100f / 255f, 100f / 255f)));

		// Placeholders

		PlanetCollection.Add(Planets.Saturn, GeneratePlanetData(Planets.Saturn, new LevelData[1],
			"<b>Coming soon!</b> Saturn is not available" +
			" at this time.", Color.green, Color.yellow,
			new Color(104f / 255f, 1f, 0)));

		// Each of the three trailing planets gets a one-element array holding a null LevelData.
		// Each therefore adds one persisted level and 5 to the raw sum in GetTotalStars. With
		// 6+7+12+13+15 real levels plus these three, GetTotalStars gives 56 × 5 − 15 = 265.
		// Selecting a placeholder's level makes SelectedLevelData return null.
		PlanetCollection.Add(Planets.Uranus, GeneratePlanetData(Planets.Uranus, new LevelData[1],
			"<b>Coming soon!</b> Uranus is not available" +
			" at this time.", new Color(0, 202f / 255f, 1), new Color(251f / 255f, 0, 1),
			new Color(0, 1f, 244f / 255f)));

		PlanetCollection.Add(Planets.Neptune, GeneratePlanetData(Planets.Neptune, new LevelData[1],
			"<b>Coming soon!</b> Neptune is not available" +
			" at this time.", new Color(0, 160f / 255f, 1), new Color(0, 202f / 255f, 1), Color.black));

		// Needs the collection to be complete, because it sums saved stars over every planet.
		GetTotalStarsEarned();

		// Each call adds another subscription, so calling Initialize twice would run
		// HandleGameEnded twice for every game end.
		Singleton<GDGameManager>.Instance.OnGameEnded += HandleGameEnded;
	}

	/// <summary>
	/// Should be called when a mission is selected to begin.
	/// </summary>
	/// <param name="planet">Planet.</param>
	/// <param name="level">Level.</param>
	/// <param name="startOffset">Start offset.</param>
	/// <param name="count">Count.</param>
	public static void MissionLaunched(int planet, int level, int startOffset, int count)
	{
	}

	/// <summary>
	/// Returns total number of stars that can be earned in the campaign.
	/// </summary>
	/// <returns>The total stars.</returns>
	public static int GetTotalStars()
    {
		// 5 stars per level. Minus the three placeholder levels.
		return PlanetCollection.Sum(x => x.Value.Levels.Length * 5) - 15;
    }

	/// <summary>
	/// Updates the local reference to how many earned stars the player has collected overall.
	/// </summary>
	private static void GetTotalStarsEarned()
    {
		// Sums Stars over every persisted level of every planet, placeholders included.
		// SavePlanetData calls this again so that the leaderboard receives the new total.
		TotalStarsEarned = PlanetCollection.Sum(x => x.Value.PersistedData.PersistedLevelData.Sum(y => y.Stars));
    }

	/// <summary>
	/// Persists the planet data.
	/// </summary>
	public static void SavePlanetData()
	{
		// The storage key is the enum name plus "Data", for example "MarsData". GeneratePlanetData
		// reads the same key and LoadPlanetData writes it.
		SecureDataManager<PersistedPlanetData> dataManager = new SecureDataManager<PersistedPlanetData>(
			CurrentPlanet + "Data");
		// Only the current planet is written here. Progress that changed on any other planet is
		// not stored by this call.
		dataManager.Save(PlanetCollection[CurrentPlanet].PersistedData);

		SaveManager.AutoSave();

		// Recounts after the write so that the posted total includes the stars just earned in
		// EarnLevelAndPoints.
		GetTotalStarsEarned();
		Singleton<AchievementManager>.Instance.PostToLeaderboard(Leaderboards.CampaignStarsEarned, TotalStarsEarned);
	}

	/// <summary>
	/// Udpates the available reward for beating the current level.
	/// </summary>
	/// <returns><c>true</c>, if level data has not been previously earned for the difficulty, <c>false</c> otherwise.</returns>
	public static bool UpdateAvailableReward()
	{
		// Becomes true when any difficulty flag within reach of the chosen difficulty is still
		// unearned, so the caller can tell whether new stars are on offer.
		bool newLevelDataAvailable = false;

		// Base amount paid on every win, including replays.
		int result = 50; // 1 star

		// The >= checks depend on Difficulty ordering Normal below Hard below Nightmare. Choosing
		// a harder tier therefore also collects every easier tier's first-time bonus.
		if (SelectedDifficulty >= Difficulty.Normal && !SelectedLevelPersistedData.NormalEarned)
		{
			newLevelDataAvailable = true;
			result += 25;
		}
		// Hard adds 25 on every win, plus 50 more the first time only.
		if (SelectedDifficulty >= Difficulty.Hard)
		{
			result += 25;

			if (!SelectedLevelPersistedData.HardEarned)
			{
				newLevelDataAvailable = true;
				result += 50;
			}
		}
		// Nightmare adds 50 on every win, plus 75 on the first clear. Example with a modifier of
		// 1: a first Nightmare clear of a fresh level gives 50+25+25+50+50+75 = 275, and 275 × 1.5
		// = 412.5, which RoundToInt takes to the even 412. A later replay gives 50+25+50 = 125,
		// and 187.5 rounds to 188.
		if (SelectedDifficulty >= Difficulty.Nightmare)
		{
			result += 50;

			if (!SelectedLevelPersistedData.NightmareEarned)
			{
				newLevelDataAvailable = true;
				result += 75;
			}
		}

		// Scales by the level's DifficultyModifier and a fixed 1.5, the same formula
		// EarnLevelAndPoints uses when it pays out.
		result = Mathf.RoundToInt(result * SelectedLevelData.DifficultyModifier * 1.5f);

		// For premium players the rounded amount is doubled, for example 112 becomes 224.
		if (CurrentPlayer.Premium)
		{
			result *= 2;
		}

		// Only stores the preview for display. Unlike EarnLevelAndPoints, this method never sets
		// any earned flag.
		AvailableReward = result;

		return newLevelDataAvailable;
	}

	/// <summary>
	/// Overwrites and persists existing planet data with the given data.
	/// </summary>
	/// <param name="data">An array of PersistedPlanetData.</param>
	public static void LoadPlanetData(PersistedPlanetData[] data)
	{
		// Entries are applied in order, so a later entry for the same planet overwrites an earlier
		// one. Planets missing from the array keep their current progress.
		for (int i = 0; i < data.Length; i ++)
		{
			// The dictionary indexer throws KeyNotFoundException for a planet that Initialize did
			// not add. Any earlier entries stay applied.
			PlanetCollection[data[i].Planet].PersistedData = data[i];

			// Seed data even if not parsed on main screen
			SecureDataManager<PersistedPlanetData> dataManager = new SecureDataManager<PersistedPlanetData>(
				data[i].Planet + "Data");
			// Writes under the key GeneratePlanetData reads, so the next Initialize picks up this
			// data as long as its Version is not below _version.
			dataManager.Save(PlanetCollection[data[i].Planet].PersistedData);
		}
	}

	/// <summary>
	/// Returns an array of persisted planet data.
	/// </summary>
	/// <returns>The array of PersistedPlanetData.</returns>
	public static PersistedPlanetData[] GetPlanetData()
	{
		// Returns one entry per planet in dictionary enumeration order. This is the same shape
		// LoadPlanetData accepts.
		return PlanetCollection.Values.Select(x => x.PersistedData).ToArray();
	}

	/// <summary>
	/// Handles the game ended event.
	/// </summary>
	/// <param name="end">End.</param>
	private static void HandleGameEnded(GameEnds end)
	{
		// A loss, or any other GameEnds value, changes nothing and saves nothing.
		if (end == GameEnds.Win)
		{
			// Must run before SavePlanetData so that the flags it sets are both written and
			// counted.
			EarnLevelAndPoints(SelectedDifficulty);

			// This test is the same as SelectedLevel < array length. On Mercury's 6 levels,
			// winning level 5 unlocks index 5 (level 6), while winning level 6 compares 5 > 5 and
			// unlocks nothing.
			if (PlanetCollection[CurrentPlanet].PersistedData.PersistedLevelData.Length - 1 > SelectedLevel - 1)
			{
				// Because SelectedLevel is 1-based, index SelectedLevel is the level after the one
				// just won.
				SelectedPlanetData.PersistedData.PersistedLevelData[SelectedLevel].Locked = false;
			}

			SavePlanetData();
		}
	}
	
	/// <summary>
	/// Awards points and saves level completed data.
	/// </summary>
	/// <param name="difficulty">Difficulty.</param>
	private static void EarnLevelAndPoints(Difficulty difficulty)
	{
		// Reset on each win so the complete screen shows only the stars earned this time.
		EarnedStars = 0;

		// Follows the same additive scheme as UpdateAvailableReward. Each first-time branch here
		// also sets its flag, so that bonus and its star are given only once per level and
		// difficulty.
		int result = 50; // 1 star

		if (difficulty >= Difficulty.Normal && !SelectedLevelPersistedData.NormalEarned)
		{
			SelectedLevelPersistedData.NormalEarned = true;
			result += 25;
			EarnedStars ++;
		}
        if (difficulty >= Difficulty.Hard)
        {
			result += 25;

			if (!SelectedLevelPersistedData.HardEarned)
			{
				SelectedLevelPersistedData.HardEarned = true;
				result += 50;
				EarnedStars ++;
			}
        }
        if (difficulty >= Difficulty.Nightmare)
        {
			result += 50;

			if (!SelectedLevelPersistedData.NightmareEarned)
			{
				SelectedLevelPersistedData.NightmareEarned = true;
				result += 75;
				EarnedStars ++;
			}
        }

		// Example: a first Normal clear with a modifier of 1 gives 75 × 1.5 = 112.5, which rounds
		// to 112.
		result = Mathf.RoundToInt(result * SelectedLevelData.DifficultyModifier * 1.5f);

		// Research is credited before the health checks below, which add stars but no research.
		CurrentPlayer.AddResearch(result, true);


		// Two more stars come from remaining health. With StartHealth 20, ending at 10 or more
		// earns the half bonus, and ending at 20 earns the full bonus as well. Each is granted
		// once per level. Together with the three difficulty stars this makes the five per level
		// that GetTotalStars assumes.
		if (CurrentPlayer.Health >= CurrentPlayer.StartHealth / 2f - float.Epsilon && !SelectedLevelPersistedData.BonusHalfEarned)
		{
			SelectedLevelPersistedData.BonusHalfEarned = true;
			EarnedStars ++;
		}

		if (CurrentPlayer.Health >= CurrentPlayer.StartHealth - float.Epsilon && !SelectedLevelPersistedData.BonusEarned)
		{
			SelectedLevelPersistedData.BonusEarned = true;
			EarnedStars ++;
		}
	}

	/// <summary>
	/// Generates the planet data.
	/// </summary>
	/// <returns>The planet data.</returns>
	/// <param name="planet">Planet.</param>
	/// <param name="levelData">Level data.</param>
	/// <param name="description">Description.</param>
	/// <param name="color1">Color1.</param>
	/// <param name="color2">Color2.</param>
	/// <param name="color3">Color3.</param>
	private static PlanetData GeneratePlanetData(Planets planet, LevelData[] levelData, string description,
		Color color1, Color color2, Color color3)
	{
		// Reads the same key that SavePlanetData and LoadPlanetData write: the planet name plus
		// "Data".
		SecureDataManager<PersistedPlanetData> dataManager = new SecureDataManager<PersistedPlanetData>(
			planet + "Data");
		PersistedPlanetData data = dataManager.Get();

		// Stored progress is discarded and rebuilt when it belongs to another planet or was saved
		// with a Version below _version. Raising _version therefore resets every planet's progress
		// on the next Initialize.
		if (data.Planet != planet || data.Version < _version)
		{
			data = new PersistedPlanetData();
			data.Planet = planet;
			// Fresh progress gets one entry per level, so its 1-based indexing matches Levels.
			// Each placeholder gets a single entry.
			data.PersistedLevelData = new PersistedLevelData[levelData.Length];
			// The first level uses the false argument and the rest use the default constructor.
			// HandleGameEnded then opens later levels one at a time by clearing Locked. A
			// zero-length levelData would throw here.
			data.PersistedLevelData[0] = new PersistedLevelData(false);
			// Starts at 1 because index 0 was filled just above.
			for (int i = 1; i < data.PersistedLevelData.Length; i ++)
			{
				data.PersistedLevelData[i] = new PersistedLevelData();
			}
		}

		// Bundles the saved progress, the level definitions, the description and the three colors
		// into one PlanetData.
		return new PlanetData(data, levelData, description, color1, color2, color3);
	}

		/// <summary>
	/// Generates the Mercury level data.
	/// </summary>
	/// <returns>The mercury level data.</returns>
	private static LevelData[] GenerateMercuryLevelData()
	{
		// In every generator in this class, each boss dictionary's int keys stay at or below the
		// third LevelData argument of the level that receives it, and the largest key equals that
		// argument. Here key 12 matches the final level's 12.
		Dictionary<int, EnemyWaveData> bossDict = new Dictionary<int, EnemyWaveData>();
		EnemyWaveData bossData = new EnemyWaveData(Enemies.Boss, 1);
		bossDict.Add(12, bossData);

		// The array length sets the planet's level count (6). That count also sizes fresh saved
		// progress and feeds GetTotalStars.
		LevelData[] result = new LevelData[6];

		// Entries are filled by index, and SelectedLevel 1 maps to result[0]. The numeric
		// arguments rise from level to level.
		result[0] = new LevelData("A scouting party has been spotted in Caloris Basin. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Square, 6, null, WaveConstraints.NoBoss(),
			1f, 0.8f);
		result[1] = new LevelData("A scouting party has been spotted in Abedin crater. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Square, 8, null, WaveConstraints.NoBoss(),
			1f, 0.9f);
		result[2] = new LevelData("A scouting party has been spotted in Degas crater. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Square, 10, null, WaveConstraints.NoBoss(),
			1.05f, 1f);
		result[3] = new LevelData("A scouting party has been spotted in Picasso crater. Defeat the enemies" +
			" to gain intel on the next target.", Layouts.Corner_Square, 10, null, WaveConstraints.NoBoss(),
			1.05f, 1.1f);
		result[4] = new LevelData("A scouting party has been spotted in Tolstoj Basin. Defeat the enemies" +
			" to gain intel on the next target.", Layouts.Corner_Square, 12, null, WaveConstraints.NoBoss(),
			1.1f, 1.2f);
		// Only the last Mercury level receives the boss dictionary. It is the level 6 Sword unlock
		// named in the planet description.
		result[5] = new LevelData("A large force has been spotted in Apollodorus crater. Defeat them to" +
			" unlock the <b>Sword</b> ability.", Layouts.Corner_Square, 12, null, WaveConstraints.NoBoss(),
			1.1f, 1.5f, 0f, bossDict);

		return result;
	}

	/// <summary>
	/// Generates the Venus level data.
	/// </summary>
	/// <returns>The venus level data.</returns>
	private static LevelData[] GenerateVenusLevelData()
	{
		// The Venus boss sits at key 18, matching the last level's 18.
		Dictionary<int, EnemyWaveData> bossDict = new Dictionary<int, EnemyWaveData>();
		EnemyWaveData bossData = new EnemyWaveData(Enemies.Boss, 1);
		bossDict.Add(18, bossData);

		// Seven levels, the count the Venus description refers to for the Napalm unlock.
		LevelData[] result = new LevelData[7];

		// Venus entries pass a third number after the two seen on Mercury, rising from 0.2 to 1
		// across the planet.
		result[0] = new LevelData("A scouting party has been spotted in Ishtar Terra. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Square, 10, null, WaveConstraints.NoBoss(),
			1.15f, 1f, 0.2f);
		result[1] = new LevelData("A scouting party has been spotted on Maxwell Montes. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Square, 10, null, WaveConstraints.NoBoss(),
			1.15f, 1.05f, 0.3f);
		result[2] = new LevelData("A scouting party has been spotted in Aphrodite Terra. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Square, 12, null, WaveConstraints.NoBoss(),
			1.2f, 1.1f, 0.4f);
		result[3] = new LevelData("A scouting party has been spotted in Alpha Regio. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Square, 12, null, WaveConstraints.NoBoss(),
			1.2f, 1.15f, 0.5f);
		result[4] = new LevelData("A scouting party has been spotted in Beta Regio. Defeat the enemies to gain intel on the next target.", Layouts.Mid_Narrow, 14, null, WaveConstraints.NoBoss(),
			1.25f, 1.2f, 0.6f);
		result[5] = new LevelData("A large force has been spotted in Ovda Regio. Defeat the enemies to gain intel on the next target.", Layouts.Mid_Narrow, 14, null, WaveConstraints.NoBoss(),
			1.25f, 1.25f, 0.7f);
		// Only this final level carries the boss dictionary.
		result[6] = new LevelData("The enemy has retreated and gathered a larger force at Maat Mons. Defeat them to unlock the <b>Napalm</b> ability.", Layouts.Mid_Narrow, 18, null, WaveConstraints.NoBoss(),
			1.3f, 2f, 1f, bossDict);

		return result;
	}

	/// <summary>
	/// Generates the Earth level data.
	/// </summary>
	/// <returns>The earth level data.</returns>
	private static LevelData[] GenerateEarthLevelData()
	{
		// Earth uses two boss dictionaries, one for each reward level, 6 and 12.
		Dictionary<int, EnemyWaveData> bossDict= new Dictionary<int, EnemyWaveData>();
		EnemyWaveData bossData = new EnemyWaveData(Enemies.Boss, 1);
		bossDict.Add(14, bossData);

		// A BossFlier at key 20, matching the final level's 20.
		Dictionary<int, EnemyWaveData> bossDict2= new Dictionary<int, EnemyWaveData>();
		EnemyWaveData bossData2 = new EnemyWaveData(Enemies.BossFlier, 1);
		bossDict2.Add(20, bossData2);

		// Twelve levels, the most a planet has had so far.
		LevelData[] result = new LevelData[12];

		result[0] = new LevelData("A scouting party has been spotted in North America. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Square, 10, null, WaveConstraints.NoBoss(),
			1.3f, 1.2f, 0.2f);
		result[1] = new LevelData("A scouting party has been spotted in North America. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Square, 12, null, WaveConstraints.NoBoss(),
			1.35f, 1.3f, 0.3f);
		result[2] = new LevelData("A scouting party has been spotted in North America. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Square, 12, null, WaveConstraints.NoBoss(),
			1.35f, 1.4f, 0.4f);
		result[3] = new LevelData("A scouting party has been spotted in North America. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Square, 12, null, WaveConstraints.NoBoss(),
			1.4f, 1.5f, 0.5f);
		result[4] = new LevelData("The last enemy force in North America is preparing for a counter-attack.", Layouts.Mid_Narrow, 14, null, WaveConstraints.NoBoss(),
			1.4f, 1.6f, 0.6f);
		// Index 5, mission 6, carries the first boss dictionary for the T1 upgrade.
		result[5] = new LevelData("A large force has been spotted in England. Defeat them to unlock a <b>T1 tower" +
			" damage</b> upgrade.", Layouts.Mid_Narrow, 14, null, WaveConstraints.NoBoss(),
			1.4f, 1.7f, 0.7f, bossDict);
		result[6] = new LevelData("A scouting party has been spotted in the Middle East. Defeat the enemies to gain intel on the next target.", Layouts.Mid_Narrow, 14, null, WaveConstraints.NoBoss(),
			1.45f, 1.8f, 0.5f);
		result[7] = new LevelData("A scouting party has been spotted in Asia. Defeat the enemies to gain intel on the next target.", Layouts.Mid_Narrow, 16, null, WaveConstraints.NoBoss(),
			1.45f, 1.9f, 1f);
		result[8] = new LevelData("A scouting party has been spotted in Asia. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Narrow, 16, null, WaveConstraints.NoBoss(),
			1.5f, 2f, 1.5f);
		result[9] = new LevelData("A scouting party has been spotted in Africa. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Narrow, 16, null, WaveConstraints.NoBoss(),
			1.5f, 2.1f, 1.75f);
		result[10] = new LevelData("The last enemy stronghold is in Antartica. Defeat them to face the final boss.", Layouts.Corner_Narrow, 18, null, WaveConstraints.NoBoss(),
			1.55f, 2.2f, 2f);
		// Index 11, mission 12, carries the BossFlier dictionary for the T2 upgrade.
		result[11] = new LevelData("A large force has been spotted in Antartica. Defeat them to unlock a <b>T2 " +
			"tower damage</b> upgrade.", Layouts.Corner_Narrow, 20, null, WaveConstraints.NoBoss(),
			1.55f, 3f, 2.5f, bossDict2);

		return result;
	}

	/// <summary>
	/// Generates the Mars level data.
	/// </summary>
	/// <returns>The mars level data.</returns>
	private static LevelData[] GenerateMarsLevelData()
	{
		// The same EnemyWaveData instance is stored under keys 12 and 16, so both entries refer to
		// one object.
		Dictionary<int, EnemyWaveData> bossDict = new Dictionary<int, EnemyWaveData>();
		EnemyWaveData bossData = new EnemyWaveData(Enemies.Boss, 1);
		bossDict.Add(12, bossData);
		bossDict.Add(16, bossData);

		// This dictionary places a BossFlier at 12 and a Magnetron at 24, the final level's 24.
		Dictionary<int, EnemyWaveData> bossDict2 = new Dictionary<int, EnemyWaveData>();
		EnemyWaveData bossData2 = new EnemyWaveData(Enemies.BossFlier, 1);
		bossDict2.Add(12, bossData2);
		EnemyWaveData bossData3 = new EnemyWaveData(Enemies.Magnetron, 1);
		bossDict2.Add(24, bossData3);

		// Thirteen levels, matching mission 13 in the Mars description.
		LevelData[] result = new LevelData[13];

		result[0] = new LevelData("A scouting party has been spotted on Olympus Mons. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Square, 10, null, WaveConstraints.NoBoss(),
			1.6f, 1.4f, 0.5f);
		result[1] = new LevelData("A scouting party has been spotted in Arcadia Planita. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Square, 10, null, WaveConstraints.NoBoss(),
			1.6f, 1.55f, 0.5f);
		result[2] = new LevelData("A scouting party has been spotted on Ascraeus Mons. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Square, 12, null, WaveConstraints.NoBoss(),
			1.65f, 1.7f, 0.5f);
		result[3] = new LevelData("A scouting party has been spotted in Sinai Planum. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Mid_Narrow, 12, null, WaveConstraints.NoBoss(),
			1.65f, 1.85f, 0.5f);
		result[4] = new LevelData("A scouting party has been spotted on Elysium Mons. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Mid_Narrow, 14, null, WaveConstraints.NoBoss(),
			1.7f, 1.9f, 0.6f);
		result[5] = new LevelData("A scouting party has been spotted in Tyrrhena Terra. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Mid_Narrow, 14, null, WaveConstraints.NoBoss(),
			1.7f, 2.05f, 0.6f);
		// Index 6, level 7, receives the two-boss dictionary even though it is not a reward level.
		result[6] = new LevelData("A powerful enemy has been spotted in Noachis Terra. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Narrow, 16, null, WaveConstraints.NoBoss(),
			1.75f, 2.2f, 0.7f, bossDict);
		result[7] = new LevelData("A scouting party has been spotted in Incaria Planum. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Narrow, 16, null, WaveConstraints.NoBoss(),
			1.75f, 2.35f, 1f);
		result[8] = new LevelData("A scouting party has been spotted in Aonia Terra. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Narrow, 18, null, WaveConstraints.NoBoss(),
			1.8f, 2.5f, 1f);
		result[9] = new LevelData("A scouting party has been spotted on Pavonis Mons. Defeat the enemies to" +
			" gain intel on the next target.", Layouts.Corner_Narrow, 18, null, WaveConstraints.NoBoss(),
			1.8f, 2.65f, 1.5f);
		result[10] = new LevelData("An enemy force has been spotted on Arsia Mons. Defeat the enemies to gain" +
			" intel on the next target.", Layouts.Corner_Narrow, 20, null, WaveConstraints.NoBoss(),
			1.85f, 2.8f, 1.5f);
		// The last two Mars levels switch to the SingleSpiral layout.
		result[11] = new LevelData("The enemy is gathering a large force in Chryse Planitia. Defeat the enemies" +
			" to gain intel on the next target.", Layouts.SingleSpiral, 22, null, WaveConstraints.NoBoss(),
			1.85f, 2.95f, 2.5f);
		// The final level carries the BossFlier and Magnetron dictionary.
		result[12] = new LevelData("A large force has been spotted around the base on Arabia Terra. Defeat" +
			" them to unlock the <b>EMP</b> ability.", Layouts.SingleSpiral, 24, null, WaveConstraints.NoBoss(),
			1.9f, 4f, 3f, bossDict2);

		return result;
	}

	/// <summary>
	/// Generates the Jupiter level data.
	/// </summary>
	/// <returns>The jupiter level data.</returns>
	private static LevelData[] GenerateJupiterLevelData()
	{
		// One BossFlier instance is shared under keys 12 and 17 and goes to level 8, whose third
		// argument is 17.
		Dictionary<int, EnemyWaveData> bossDict = new Dictionary<int, EnemyWaveData>();
		EnemyWaveData bossData = new EnemyWaveData(Enemies.BossFlier, 1);
		bossDict.Add(12, bossData);
		bossDict.Add(17, bossData);

		// A Boss at 12 plus one BossFlier instance shared under keys 24 and 30, for the final
		// level with 30.
		Dictionary<int, EnemyWaveData> bossDict2 = new Dictionary<int, EnemyWaveData>();
		EnemyWaveData bossData2 = new EnemyWaveData(Enemies.Boss, 1);
		bossDict2.Add(12, bossData2);
		EnemyWaveData bossData3 = new EnemyWaveData(Enemies.BossFlier, 1);
		bossDict2.Add(24, bossData3);
		bossDict2.Add(30, bossData3);

		// Fifteen levels, the largest planet, matching mission 15 in the Jupiter description.
		LevelData[] result = new LevelData[15];

		result[0] = new LevelData("A scouting party has been spotted at the moon base Io. Defeat the enemies" +
			" to gain intel on the next target.", Layouts.Corner_Square, 10, null, WaveConstraints.NoBoss(),
			1.9f, 1.6f, 1f);
		result[1] = new LevelData("A scouting party has been spotted at the mining facility on Europa. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.Corner_Square, 11, null, WaveConstraints.NoBoss(),
			1.95f, 1.8f, 1f);
		result[2] = new LevelData("A scouting party has been spotted at the processing facility on Ganymede." +
			" Defeat the enemies to gain intel on the next target.", Layouts.Corner_Square, 12, null, WaveConstraints.NoBoss(),
			1.95f, 2f, 1.5f);
		result[3] = new LevelData("A scouting party has been spotted at the mining complex on Callisto. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.Mid_Narrow, 13, null, WaveConstraints.NoBoss(),
			2f, 2.2f, 1f);
		result[4] = new LevelData("A scouting party has been spotted at the mining facility on Leda. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.Mid_Narrow, 14, null, WaveConstraints.NoBoss(),
			2f, 2.4f, 1.25f);
		result[5] = new LevelData("A scouting party has been spotted at the research base on Himalia. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.Mid_Narrow, 15, null, WaveConstraints.NoBoss(),
			2.05f, 2.6f, 1f);
		result[6] = new LevelData("A scouting party has been spotted at the transport hub on Lysithea. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.Corner_Narrow, 16, null, WaveConstraints.NoBoss(),
			2.05f, 2.8f, 1f);
		// Index 7 receives the first Jupiter boss dictionary.
		result[7] = new LevelData("A powerful force has been spotted at the military base on Elara. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.Corner_Narrow, 17, null, WaveConstraints.NoBoss(),
			2.1f, 3f, 1f, bossDict);
		result[8] = new LevelData("An enemy force has been spotted at the military base on Dia. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.Corner_Narrow, 18, null, WaveConstraints.NoBoss(),
			2.1f, 3.2f, 1.5f);
		// The Corner_Original layout first appears here and is used for two levels.
		result[9] = new LevelData("An enemy force has been spotted gathering outside the forward base on" +
			" Ananke. Defeat the enemies to gain intel on the next target.", Layouts.Corner_Original, 19, null, WaveConstraints.NoBoss(),
			2.15f, 3.4f, 2f);
		result[10] = new LevelData("An enemy force has gathered outside of the base on Praxidike. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.Corner_Original, 20, null, WaveConstraints.NoBoss(),
			2.15f, 3.6f, 2.5f);
		result[11] = new LevelData("An enemy force is approaching the fuel depot on Iocaste. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.SingleSpiral, 22, null, WaveConstraints.NoBoss(),
			2.2f, 3.8f, 3f);
		result[12] = new LevelData("An enemy force is attacking the industrial plant on Harpalyke. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.SingleSpiral, 24, null, WaveConstraints.NoBoss(),
			2.2f, 4f, 2f);
		result[13] = new LevelData("A large enemy force is gathering at the military base on Thyone. Defeat" +
			" the enemies to gain intel on the next target.", Layouts.SingleSpiral, 26, null, WaveConstraints.NoBoss(),
			2.25f, 4.2f, 2.5f);
		// DoubleSpiral is used only on this final level, which also receives the three-boss
		// dictionary.
		result[14] = new LevelData("A vast enemy army has gathered at the military research facility, Magna" +
			" Tempestate. Defeat them to gain access to the <b>Storm</b> ability.", Layouts.DoubleSpiral, 30, null, WaveConstraints.NoBoss(),
			2.25f, 5f, 3f, bossDict2);

		return result;
	}

	/// <summary>
	/// Each stored Version is compared against this in GeneratePlanetData. Because it is a static
	/// field initializer, it is set before Initialize runs.
	/// </summary>
	private static float _version = 2f;
}
