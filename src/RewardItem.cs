/*
 * One day tile of the daily reward panel. Write-only properties set its number, coin amount,
 * received mark and dimming. While ShowTime is on, Update writes the time left until one day after
 * dateTime.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class RewardItem : MonoBehaviour
{
	public CanvasGroup canvasGroup;
	public TextMeshProUGUI numberText;
	public TextMeshProUGUI rewardText;
	public TextMeshProUGUI timeText;
	public Image coinImage;
	public Image receivedImage;
	public DateTime dateTime;

	private void Awake()
	{
		dateTime = DateTime.Now;
		// The countdown stays off until a caller turns ShowTime on.
		ShowTime = false;
	}

	public int Number
	{
		set
		{
			numberText.text = value.ToString();
		}
	}

	public int Reward
	{
		set
		{
			rewardText.text = value.ToString();
		}
	}

	public bool ShowTime
	{
		get
		{
			// The countdown text's own active flag is the state, so no separate field is kept.
			return timeText.gameObject.activeSelf;
		}
		set
		{
			timeText.gameObject.SetActive(value);
		}
	}

	public bool Received
	{
		set
		{
			receivedImage.gameObject.SetActive(value);
		}
	}
		
	public void Update()
	{
		if (!ShowTime)
			return;
		
		// Remaining time is shown as hours:minutes, so 18 h 30 min left shows "18:30". Only the
		// Hours and Minutes parts are read, so whole days are not shown.
		TimeSpan ts = dateTime.AddDays(1) - UnbiasedTime.Instance.Now();
		timeText.text = string.Format("{0:00}:{1:00}", ts.Hours, ts.Minutes);
	}

	public bool Active
	{
		set
		{
			// Active gives full alpha and a yellow number; inactive gives 30% alpha and a white
			// number.
			if (value)
			{
				canvasGroup.alpha = 1f;
				numberText.color = Color.yellow;
			}
			else
			{
				canvasGroup.alpha = 0.3f;
				numberText.color = Color.white;
			}
		}
	}
}
