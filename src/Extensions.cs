/*
 * Extension methods for dates kept as strings, transforms and particle systems.
 */
using System;
using UnityEngine;

public static class Extensions
{
	// Parses DateTime.ToString() output; a missing ("") date counts as now, so it neither looks
	// overdue nor breaks date arithmetic.
	public static DateTime ToDateTime(this string text)
	{
		DateTime dateTime;
		return DateTime.TryParse(text, out dateTime) ? dateTime : UnbiasedTime.Instance.Now();
	}

	public static void SetLocalX(this Transform transform, float x)
	{
		transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
	}

	public static void EnableEmission(this ParticleSystem particleSystem, bool enabled)
	{
		ParticleSystem.EmissionModule emission = particleSystem.emission;
		emission.enabled = enabled;
	}

	public static void SetRateOverTime(this ParticleSystem particleSystem, float rate)
	{
		ParticleSystem.EmissionModule emission = particleSystem.emission;
		emission.rateOverTime = rate;
	}

	public static void SetStopAction(this ParticleSystem particleSystem, ParticleSystemStopAction stopAction)
	{
		ParticleSystem.MainModule main = particleSystem.main;
		main.stopAction = stopAction;
	}
}
