/*
 * Keeps a saved energy count with a cap, adds one unit each time a countdown runs out while the
 * game runs, and credits whole periods spent away when focus comes back. Start's steps depend on
 * each other: system type, then cap, then refill period, then saved amount, then offline credit,
 * because each later step reads values the earlier ones set. After loading, each change goes
 * through ChangeCurrentEnergyAmount. That method clamps the amount, saves it to PlayerPrefs,
 * restarts the countdown when needed, records when the countdown started and raises events. The
 * deal button shows every change through half-second DOTween animations of its text and fill bar.
 */
using System.Text;
using DG.Tweening;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;

[Token(Token = "0x2000074")]
public class EnergyController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so Instance is null before any instance has awakened.
	/// </summary>
	[Token(Token = "0x4000284")]
	[FieldOffset(Offset = "0x0")]
	private static EnergyController instance;

	/// <summary>
	/// Serialized, but Start overwrites it with the remote config type. Closed stops the countdown,
	/// consumption and offline refill, and hides the button's energy area.
	/// </summary>
	[Token(Token = "0x4000285")]
	[FieldOffset(Offset = "0x18")]
	[SerializeField]
	private EnergySystemType energySystemType;

	/// <summary>
	/// The cap that capped gains respect, loaded from and saved under the PlayerPrefs key
	/// MaxEnergyAmount.
	/// </summary>
	[Token(Token = "0x4000286")]
	[FieldOffset(Offset = "0x1C")]
	private int maxEnergyAmount;

	[Token(Token = "0x4000287")]
	[FieldOffset(Offset = "0x20")]
	private int currentEnergyAmount;

	/// <summary>
	/// Refill period in whole seconds, from remote config. GiveOfflineEnergy does nothing when it
	/// is zero or less.
	/// </summary>
	[Token(Token = "0x4000288")]
	[FieldOffset(Offset = "0x24")]
	private int remainingTimeToGiveEnergyMaxValue;

	/// <summary>
	/// Seconds left until the next unit. It only falls while energy is below the cap and the type
	/// isn't Closed.
	/// </summary>
	[Token(Token = "0x4000289")]
	[FieldOffset(Offset = "0x28")]
	private float remainingTimeToGiveEnergy;

	/// <summary>
	/// Reused by GetRemainingTimeValueForEnergyPopUp, which clears it on each call.
	/// </summary>
	[Token(Token = "0x400028A")]
	[FieldOffset(Offset = "0x30")]
	private StringBuilder sb;

	/// <summary>
	/// Public actions that other objects invoke to change energy. Awake adds this class's handlers
	/// to all three.
	/// </summary>
	[Token(Token = "0x400028B")]
	[FieldOffset(Offset = "0x38")]
	public UnityAction<bool> GiveRenewableAmountOfEnergyAction;

	[Token(Token = "0x400028C")]
	[FieldOffset(Offset = "0x40")]
	public UnityAction<int, bool> GiveSpesificAmountOfEnergyAction;

	[Token(Token = "0x400028D")]
	[FieldOffset(Offset = "0x48")]
	public UnityAction ResetCounterAction;

	/// <summary>
	/// Kept so that a new change can kill the running tween before starting another one.
	/// </summary>
	[Token(Token = "0x400028E")]
	[FieldOffset(Offset = "0x50")]
	private Tween energyTextChangeTween;

	[Token(Token = "0x400028F")]
	[FieldOffset(Offset = "0x58")]
	private Tween energyFillBarChangeTween;

	/// <summary>
	/// The value the energy text last showed, so a new text tween starts where an interrupted one
	/// stopped.
	/// </summary>
	private float shownEnergyAmount;

	[Token(Token = "0x17000033")]
	public static EnergyController Instance
	{
		[Token(Token = "0x60002A2")]
		[Address(RVA = "0x2043A88", Offset = "0x2043A88", VA = "0x2043A88")]
		get
		{
			return instance;
		}
	}

	[Token(Token = "0x60002A3")]
	[Address(RVA = "0x204BB38", Offset = "0x204BB38", VA = "0x204BB38")]
	private void Awake()
	{
		instance = this;
		sb = new StringBuilder();
		// Handlers are added in Awake, so they are in place before any Start method runs.
		GiveRenewableAmountOfEnergyAction += OnGiveRenewableAmountOfEnergy;
		GiveSpesificAmountOfEnergyAction += OnGiveSpesificAmountOfEnergy;
		ResetCounterAction += ResetCounter;
	}

	[Token(Token = "0x60002A4")]
	[Address(RVA = "0x204BC74", Offset = "0x204BC74", VA = "0x204BC74")]
	private void Start()
	{
		SetEnergySystemType((EnergySystemType)GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyType);
		// The cap and the refill period must be set before SetCurrentEnergy. Its gift fills up to
		// the cap, and ChangeCurrentEnergyAmount resets the countdown to the period when energy is
		// full.
		SetMaxEnergy();
		SetRenewableEnergyTimer();
		SetCurrentEnergy();
		// Runs after the saved amount is loaded, because it stops when energy is full and credits
		// only the gap below the cap.
		GiveOfflineEnergy();
		SetDescriptionInDealButton();
		// Refreshes the button again whenever the deal button raises its energy-type check.
		GamePlayUIController.Instance.DealButton.OnEnergyTypeCheckEvent += SetDescriptionInDealButton;
	}

	[Token(Token = "0x60002A5")]
	[Address(RVA = "0x204C2F8", Offset = "0x204C2F8", VA = "0x204C2F8")]
	private void OnEnable()
	{
	}

	[Token(Token = "0x60002A6")]
	[Address(RVA = "0x204C324", Offset = "0x204C324", VA = "0x204C324")]
	private void OnApplicationFocus(bool focus)
	{
		// Regaining focus credits the periods that passed while away. Losing focus saves the
		// countdown start that this credit is measured from.
		if (focus)
		{
			GiveOfflineEnergy();
		}
		else
		{
			SetLastRecordTime();
		}
	}

	[Token(Token = "0x60002A7")]
	[Address(RVA = "0x204C588", Offset = "0x204C588", VA = "0x204C588")]
	private void Update()
	{
		// While energy is full the countdown stays frozen. ChangeCurrentEnergyAmount set it to a
		// whole period when energy reached the cap, so the first unit after energy drops takes a
		// full period.
		if (energySystemType == EnergySystemType.Closed || IsEnergyFull())
		{
			return;
		}
		// A countdown at zero stands for a frame before the energy comes, so that the ran-out panel sees it.
		if (remainingTimeToGiveEnergy <= 0f)
		{
			// Adds one unit under the cap. Because the countdown is at or below zero, this call
			// already restarts it, and ResetCounter then also records the new start time.
			ChangeCurrentEnergyAmount(1, true);
			ResetCounter();
			GameEventManager.Instance.Raise(currentEnergyAmount, EventTypes.ENERGY_RENEW);
		}
		// Also runs right after a reset, so the new period starts counting down in the same frame.
		SetRemainingTimeToGiveEnergy(remainingTimeToGiveEnergy - Time.deltaTime);
	}

	[Token(Token = "0x60002A8")]
	[Address(RVA = "0x204C624", Offset = "0x204C624", VA = "0x204C624")]
	public EnergySystemType GetEnergySystemType()
	{
		return energySystemType;
	}

	[Token(Token = "0x60002A9")]
	[Address(RVA = "0x204C62C", Offset = "0x204C62C", VA = "0x204C62C")]
	public void SetEnergySystemType(EnergySystemType value)
	{
		energySystemType = value;
	}

	[Token(Token = "0x60002AA")]
	[Address(RVA = "0x204C65C", Offset = "0x204C65C", VA = "0x204C65C")]
	public bool GetHasFreeEnergyGiven()
	{
		// A missing key reads as 0, so a fresh install counts as not yet given.
		return PlayerPrefs.GetInt("FreeEnergyGiven", 0) == 1;
	}

	[Token(Token = "0x60002AB")]
	[Address(RVA = "0x204C6CC", Offset = "0x204C6CC", VA = "0x204C6CC")]
	public void SetFreeEnergyGiven(bool value)
	{
		PlayerPrefs.SetInt("FreeEnergyGiven", value ? 1 : 0);
	}

	[Token(Token = "0x60002AC")]
	[Address(RVA = "0x204C0A4", Offset = "0x204C0A4", VA = "0x204C0A4")]
	public void SetMaxEnergy()
	{
		// A saved cap takes precedence over the remote config default. SetMaxEnergyAmount writes
		// the value back, so the default is only used the first time.
		SetMaxEnergyAmount(PlayerPrefs.GetInt("MaxEnergyAmount", GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyInitialMaxAmount));
	}

	[Token(Token = "0x60002AD")]
	[Address(RVA = "0x204C150", Offset = "0x204C150", VA = "0x204C150")]
	private void SetCurrentEnergy()
	{
		// Loaded directly into the field without going through ChangeCurrentEnergyAmount, so no
		// clamping, saving, tween or event happens here.
		currentEnergyAmount = PlayerPrefs.GetInt("CurrentEnergyAmount", 0);
		// The remote gift value only has to be positive, because the amount added is
		// maxEnergyAmount under the cap. With max 5, a saved 0 becomes 5, and a saved 3 becomes 8,
		// which is cut back to Max(3, 5) = 5.
		if (!GetHasFreeEnergyGiven() && GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyGiftAtFirstTime > 0)
		{
			// The flag is saved before the gift, so the gift is not given again while the
			// PlayerPrefs flag stays.
			SetFreeEnergyGiven(true);
			ChangeCurrentEnergyAmount(maxEnergyAmount, true);
		}
	}

	[Token(Token = "0x60002AE")]
	[Address(RVA = "0x204C230", Offset = "0x204C230", VA = "0x204C230")]
	private void SetRenewableEnergyTimer()
	{
		// The countdown starts at a whole period here. GiveOfflineEnergy may then shorten it by
		// the time that has already passed.
		SetMaxRemainingTimeToGiveEnergy(GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyRefillPeriod);
		SetRemainingTimeToGiveEnergy(remainingTimeToGiveEnergyMaxValue);
	}

	[Token(Token = "0x60002AF")]
	[Address(RVA = "0x204C890", Offset = "0x204C890", VA = "0x204C890")]
	public void SetMaxRemainingTimeToGiveEnergy(int value)
	{
		remainingTimeToGiveEnergyMaxValue = value;
	}

	[Token(Token = "0x60002B0")]
	[Address(RVA = "0x204C898", Offset = "0x204C898", VA = "0x204C898")]
	public int GetCurrentEnergyAmount()
	{
		return currentEnergyAmount;
	}

	[Token(Token = "0x60002B1")]
	[Address(RVA = "0x204C780", Offset = "0x204C780", VA = "0x204C780")]
	public void ChangeCurrentEnergyAmount(int value, bool useMaxLimit)
	{
		// The earlier amount sets the floor for the cap rule and the start point of the fill-bar
		// tween.
		int previousEnergyAmount = currentEnergyAmount;
		// Never below zero: 2 plus -3 gives 0.
		currentEnergyAmount = Mathf.Max(0, currentEnergyAmount + value);
		if (useMaxLimit && currentEnergyAmount > maxEnergyAmount)
		{
			// A capped gain never lowers an amount that is already above the cap. With max 5,
			// adding 3 to 4 gives 5, but adding 1 to 7 leaves 7.
			currentEnergyAmount = Mathf.Max(previousEnergyAmount, maxEnergyAmount);
		}
		// Saved on every change so that the next Start can reload it.
		PlayerPrefs.SetInt("CurrentEnergyAmount", currentEnergyAmount);
		// A gain on a countdown at zero (the ran-out panel's one) starts the countdown again.
		if (IsEnergyFull() || remainingTimeToGiveEnergy <= 0f)
		{
			SetRemainingTimeToGiveEnergy(remainingTimeToGiveEnergyMaxValue);
		}
		// Runs after the countdown may have been reset, so the saved start time matches the
		// countdown that is now running.
		SetLastRecordTime();
		// The bar animates from the amount before the change to the new amount.
		SetEnergyFillRate(previousEnergyAmount);
		SetEnergyTextInDealButton(currentEnergyAmount);
		// Only decreases raise the ran-out event, so a change of zero or a gain raises nothing,
		// even at 0.
		if (value < 0 && HasEnergyRanOut())
		{
			GameEventManager.Instance.Raise(currentEnergyAmount, EventTypes.ENERGY_RAN_OUT);
		}
	}

	[Token(Token = "0x60002B2")]
	[Address(RVA = "0x204CA60", Offset = "0x204CA60", VA = "0x204CA60")]
	private void OnGiveRenewableAmountOfEnergy(bool useMaxLimit)
	{
		// Gives the gap up to the cap: with max 5 and current 2 it adds 3, which lands exactly on
		// 5 whether useMaxLimit is true or false.
		ChangeCurrentEnergyAmount((int)GetRenewableEnergyAmountWithTimer(), useMaxLimit);
	}

	[Token(Token = "0x60002B3")]
	[Address(RVA = "0x204CB30", Offset = "0x204CB30", VA = "0x204CB30")]
	private void OnGiveSpesificAmountOfEnergy(int value, bool useMaxLimit)
	{
		ChangeCurrentEnergyAmount(value, useMaxLimit);
	}

	[Token(Token = "0x60002B4")]
	[Address(RVA = "0x204CB60", Offset = "0x204CB60", VA = "0x204CB60")]
	public int GetMaxEnergyAmount()
	{
		return maxEnergyAmount;
	}

	[Token(Token = "0x60002B5")]
	[Address(RVA = "0x204C718", Offset = "0x204C718", VA = "0x204C718")]
	public void SetMaxEnergyAmount(int value)
	{
		maxEnergyAmount = value;
		PlayerPrefs.SetInt("MaxEnergyAmount", maxEnergyAmount);
	}

	[Token(Token = "0x60002B6")]
	[Address(RVA = "0x204CB68", Offset = "0x204CB68", VA = "0x204CB68")]
	public void IncreaseMaxEnergyAmount(int value)
	{
		// Current energy and the countdown are left as they are. If energy was full, Update
		// resumes counting on its next frame from the period it was reset to.
		SetMaxEnergyAmount(maxEnergyAmount + value);
	}

	[Token(Token = "0x60002B7")]
	[Address(RVA = "0x204CAC0", Offset = "0x204CAC0", VA = "0x204CAC0")]
	public float GetRenewableEnergyAmountWithTimer()
	{
		// Zero when energy is at or above the cap. The result is returned as a float but is always
		// a whole number.
		return Mathf.Max(0, maxEnergyAmount - currentEnergyAmount);
	}

	[Token(Token = "0x60002B8")]
	[Address(RVA = "0x204CB74", Offset = "0x204CB74", VA = "0x204CB74")]
	public float GetRemainingTimeToGiveEnergy()
	{
		return remainingTimeToGiveEnergy;
	}

	[Token(Token = "0x60002B9")]
	[Address(RVA = "0x204CB7C", Offset = "0x204CB7C", VA = "0x204CB7C")]
	private void SetRemainingTimeToGiveEnergy(float value)
	{
		remainingTimeToGiveEnergy = value;
	}

	[Token(Token = "0x60002BA")]
	[Address(RVA = "0x204CB84", Offset = "0x204CB84", VA = "0x204CB84")]
	private void ResetCounter()
	{
		// The countdown is set first, so SetLastRecordTime records the current moment as the
		// start.
		SetRemainingTimeToGiveEnergy(remainingTimeToGiveEnergyMaxValue);
		SetLastRecordTime();
	}

	[Token(Token = "0x60002BB")]
	[Address(RVA = "0x204C8A0", Offset = "0x204C8A0", VA = "0x204C8A0")]
	private void SetEnergyTextInDealButton(int currentEnergyAmount)
	{
		// Killing the old tween stops two tweens from writing the text at the same time.
		energyTextChangeTween?.Kill();
		// Starts from the last shown value, so an interrupted animation continues without a jump.
		energyTextChangeTween = DOVirtual.Float(shownEnergyAmount, currentEnergyAmount, 0.5f, OnEnergyTextTweenUpdate);
		// The event carries the final amount straight away, before the animation finishes.
		GameEventManager.Instance.Raise(currentEnergyAmount, EventTypes.UPDATE_ENERGY_TEXT);
	}

	[Token(Token = "0x60002BC")]
	[Address(RVA = "0x204BEC0", Offset = "0x204BEC0", VA = "0x204BEC0")]
	private void SetDescriptionInDealButton()
	{
		// Closed hides the energy area with transparency 0, and every other type shows it at 1.
		GamePlayUIController.Instance.DealButton.ChangeTransparencyEnergyArea(energySystemType == EnergySystemType.Closed ? 0f : 1f);
		// Passing the current amount as the start makes the bar tween from a value to the same
		// value, which sets it without visible motion.
		SetEnergyFillRate(currentEnergyAmount);
		SetEnergyTextInDealButton(currentEnergyAmount);
	}

	[Token(Token = "0x60002BD")]
	[Address(RVA = "0x204CB94", Offset = "0x204CB94", VA = "0x204CB94")]
	public string GetRemainingTimeValueForEnergyPopUp()
	{
		sb.Clear();
		// Rounds up, so any fraction shows as a full second: 12.3 gives 13 and 0.2 gives 1.
		sb.Append(Mathf.CeilToInt(remainingTimeToGiveEnergy));
		return sb.ToString();
	}

	[Token(Token = "0x60002BE")]
	[Address(RVA = "0x204CCE0", Offset = "0x204CCE0", VA = "0x204CCE0")]
	private double CheckLastRecordTime()
	{
		string lastRecordTime = PlayerPrefs.GetString("EnergyLastRecordTime", "");
		if (string.IsNullOrEmpty(lastRecordTime))
		{
			// No saved record counts as no time passed, so the offline refill then adds nothing
			// and leaves the countdown at a full period.
			return 0.0;
		}
		// Reads the binary DateTime written by SetLastRecordTime and measures the local-time
		// seconds since then.
		return (System.DateTime.Now - System.DateTime.FromBinary(long.Parse(lastRecordTime))).TotalSeconds;
	}

	[Token(Token = "0x60002BF")]
	[Address(RVA = "0x2043B50", Offset = "0x2043B50", VA = "0x2043B50")]
	public void SetLastRecordTime()
	{
		// The time the running countdown started, so the time before closing counts too.
		System.DateTime countdownStart = System.DateTime.Now.AddSeconds(remainingTimeToGiveEnergy - remainingTimeToGiveEnergyMaxValue);
		// Example: with a period of 300 and 120 seconds left, the saved start is 180 seconds
		// before now.
		PlayerPrefs.SetString("EnergyLastRecordTime", countdownStart.ToBinary().ToString());
	}

	[Token(Token = "0x60002C0")]
	[Address(RVA = "0x204C398", Offset = "0x204C398", VA = "0x204C398")]
	private void GiveOfflineEnergy()
	{
		// A period of zero or less returns here, before it is used as the divisor and the modulus
		// below.
		if (energySystemType == EnergySystemType.Closed || IsEnergyFull() || remainingTimeToGiveEnergyMaxValue <= 0)
		{
			return;
		}
		double passedTime = CheckLastRecordTime();
		// Counts whole periods since the countdown started. With 700 seconds and a period of 300
		// this gives 2, and the 100 seconds left over leave 200 on the countdown.
		int renewedEnergyAmount = (int)(passedTime / remainingTimeToGiveEnergyMaxValue);
		SetRemainingTimeToGiveEnergy(remainingTimeToGiveEnergyMaxValue - (float)(passedTime % remainingTimeToGiveEnergyMaxValue));
		if (renewedEnergyAmount > 0)
		{
			// The credit is limited to the gap below the cap: 2 periods with max 5 and current 4
			// add only 1.
			ChangeCurrentEnergyAmount(Mathf.Min(renewedEnergyAmount, (int)GetRenewableEnergyAmountWithTimer()), true);
			GameEventManager.Instance.Raise(currentEnergyAmount, EventTypes.ENERGY_RENEW);
		}
	}

	[Token(Token = "0x60002C1")]
	[Address(RVA = "0x204C988", Offset = "0x204C988", VA = "0x204C988")]
	private void SetEnergyFillRate(int previousEnergyAmount)
	{
		energyFillBarChangeTween?.Kill();
		// Starts at the value the caller passes, which is the amount before the change, not the
		// bar's shown value.
		energyFillBarChangeTween = DOVirtual.Float(previousEnergyAmount, currentEnergyAmount, 0.5f, OnEnergyFillBarTweenUpdate);
	}

	[Token(Token = "0x60002C2")]
	[Address(RVA = "0x204C614", Offset = "0x204C614", VA = "0x204C614")]
	public bool IsEnergyFull()
	{
		// Uses at-or-above, so an amount pushed over the cap by an uncapped gain also counts as
		// full.
		return currentEnergyAmount >= maxEnergyAmount;
	}

	[Token(Token = "0x60002C3")]
	[Address(RVA = "0x204CA50", Offset = "0x204CA50", VA = "0x204CA50")]
	public bool HasEnergyRanOut()
	{
		return currentEnergyAmount <= 0;
	}

	public int GetMaxRemainingTimeToGiveEnergy()
	{
		return remainingTimeToGiveEnergyMaxValue;
	}

	public void ConsumeEnergy()
	{
		// A Closed energy system spends nothing.
		if (energySystemType == EnergySystemType.Closed)
		{
			return;
		}
		// Subtracts the remote config amount, floored at zero: with a decrease of 2, energy 1
		// becomes 0 and the ran-out event is raised.
		ChangeCurrentEnergyAmount(-GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyDecreaseAtDeals, false);
	}

	[Token(Token = "0x60002C5")]
	[Address(RVA = "0x204CE08", Offset = "0x204CE08", VA = "0x204CE08")]
	private void OnEnergyTextTweenUpdate(float calculatedValue)
	{
		// Stored so that the next text tween starts here. The text shows the rounded value, so 3.6
		// displays as 4.
		shownEnergyAmount = calculatedValue;
		GamePlayUIController.Instance.DealButton.SetEnergyAmountText(Mathf.RoundToInt(calculatedValue).ToString());
	}

	[Token(Token = "0x60002C6")]
	[Address(RVA = "0x204CF08", Offset = "0x204CF08", VA = "0x204CF08")]
	private void OnEnergyFillBarTweenUpdate(float calculatedValue)
	{
		// Passes the raw animated value and the cap, and the button works out the fill rate.
		GamePlayUIController.Instance.DealButton.FetchAndSetEnergyFillRate(calculatedValue, maxEnergyAmount);
	}
}
