// Base of every test: a fresh engine (Host.Reset), the ad records emptied, and the game's static fields back
// to their first values, as a new start of the player would leave them. Tests run one at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
	static Dictionary<FieldInfo, object> firstValues;

	protected EngineTest()
	{
		Host.Reset();
		Host.Echo = false;
		AdsManager.Reset();
		Heyzap.HZInterstitialAd.Reset();
		Heyzap.HZVideoAd.Reset();
		Heyzap.HeyzapAds.Started.Clear();
		UnityEngine.Advertisements.Advertisement.Initialized.Clear();
		if (firstValues == null)
			firstValues = typeof(splash).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> f in firstValues) f.Key.SetValue(null, f.Value);
	}

	protected static bool Until(Func<bool> condition, float seconds) { return Example.Build.Until(condition, seconds); }
}
