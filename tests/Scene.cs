using System;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's part for the tests: each test starts from an empty scene and builds the objects it needs,
/// named as the scripts look them up. No exception may escape a message unless the test clears Engine.errors.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		// Utils keeps unsaved coins in a static: a save hands them to the prefs that Reset empties.
		Utils.AddCurrency(Utils.CURRENCYTYPE.COINS, 0, true);
		Engine.Reset();
		Localization.language = "Flag-en";
	}

	public virtual void Dispose() => Assert.Empty(Engine.errors);

	/// <summary>A new object, kept inactive while it is set up, then woken as a loaded scene would be.</summary>
	protected static GameObject Make(string name, Action<GameObject> setup = null, Transform parent = null)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.parent = parent;
		setup?.Invoke(go);
		go.SetActive(true);
		return go;
	}

	protected static T Make<T>(string name, Action<T> setup = null) where T : Component
	{
		T component = null;
		Make(name, go => { component = go.AddComponent<T>(); setup?.Invoke(component); });
		return component;
	}

	protected static AudioClip Clip(string name, float seconds = 1f) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);

	/// <summary>The scene's SoundManager with one clip, named after its group, in each group.</summary>
	protected static SoundManager Sounds(params string[] groups) => Make<SoundManager>("SoundManager", sm =>
	{
		foreach (string g in groups) sm.groups.Add(new SoundManager.SFXGroup { name = g, clips = new[] { Clip(g) } });
	});

	/// <summary>The HUD: the gold and message labels and DisplayMessageToUser; returns the message label.</summary>
	protected static UILabel Hud()
	{
		Make<UILabel>("lblGold_Count");
		Make<DisplayMessageToUser>("DisplayMessageToUser");
		return Make<UILabel>("lblMessageToUser");
	}

	/// <summary>"Player" with its CharacterController, PlayerController and the model children.</summary>
	protected static PlayerController Player(Vector3 position = default)
	{
		PlayerController pc = null;
		Make("Player", go =>
		{
			go.transform.position = position;
			foreach (string model in Enum.GetNames(typeof(PlayerModelNames))) Make(model, null, go.transform);
			pc = go.AddComponent<PlayerController>();
			pc.currentModel = go.transform.Find("LurkUnarmored").gameObject;
		});
		return pc;
	}

	/// <summary>A floor whose top is at y = 0.</summary>
	protected static GameObject Ground() => Make("Ground", g =>
	{
		g.AddComponent<BoxCollider>();
		g.transform.position = new Vector3(0f, -0.5f, 0f);
		g.transform.localScale = new Vector3(100f, 1f, 100f);
	});

	/// <summary>Delivers a trigger as the engine would: other walks into trigger.</summary>
	protected static void Enter(Component trigger, GameObject other) =>
		trigger.SendMessage("OnTriggerEnter", other.collider ?? other.AddComponent<BoxCollider>());
}
