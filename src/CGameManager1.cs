/*
 * Credits gold for each click and each timed tick, drives a fever meter and a warning meter that
 * change how gold is earned, and keeps costume, machine, pet, item and cooldown records in the
 * CGameDatas component. Start rebuilds the costume bonus from values saved in the user data, shows
 * sprites that match saved levels, then starts the tick, decay and autosave coroutines. Gold goes
 * through GetImportGold and GetImportPercent, then PointCalculat, then GoldImport, which adds it
 * to a total kept as a string in PlayerPrefs and redraws it. The fever and warning flags are read
 * by the tick and decay coroutines, set only through click handling, and cleared only by
 * ClearFeverWarning.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CGameManager1 : MonoBehaviour
{
	public Text _goldText;
	public Transform _goldAnimPos;
	public GameObject _goldAnimText;
	public Text _feverCountText;
	private CWarningLED _warningScript;
	private CFeverLED _feverScript;
	private CGameDatas _gameDatas;
	private CAnimationManager _animScript;
	private CSoundManager _soundScript;
	/// <summary>
	/// Base gold per tick; GetImportGold adds the bought bonus and the costume bonus to it, and
	/// _clickBasePoint works the same way for clicks.
	/// </summary>
	public int _tickBasePoint;
	public float _tickBaseTime;
	public int _clickBasePoint;
	/// <summary>
	/// Clicks needed to start fever before the saved minusFeverCount reduction; SetFeverCount
	/// derives _orgfwTickCount from it.
	/// </summary>
	public int _fwTickCount;
	/// <summary>
	/// Added to the warning meter on a counted click, and subtracted from both meters on each decay
	/// step.
	/// </summary>
	public float _fwTickPoint;
	private int _orgfwTickCount;
	/// <summary>
	/// Clicks counted toward fever since the last fever began; reset to 0 once it reaches
	/// _orgfwTickCount.
	/// </summary>
	private int _tempfwTickCount;
	[HideInInspector]
	public float _feverDownTime;
	public float _feverBaseDurationTime;
	private float _feverPoint;
	private bool _feverState;
	/// <summary>
	/// Used as a multiplier, not a percent: during fever PointCalculat multiplies gold by it when
	/// it is above 0.
	/// </summary>
	public float _feverBonusPercent;
	[HideInInspector]
	public float _warningDownTime;
	[HideInInspector]
	public float _warningBaseDurationTime;
	private float _warningPoint;
	private bool _warningState;
	/// <summary>
	/// Bonus from the equipped costume, already scaled by the costume level in SetCostumeBonus.
	/// </summary>
	private DataBonus _costumeBonus = new DataBonus();
	private double _totalGold;
	/// <summary>
	/// Multipliers for tick and click gold; at 0 or below they are skipped, so 0 leaves income
	/// unchanged rather than zeroing it.
	/// </summary>
	private float ConsumTick;
	private float ConsumClick;
	/// <summary>
	/// Indexed by costume idx minus one in ChangeCostume.
	/// </summary>
	public GameObject[] _spriteCharacter;
	/// <summary>
	/// Element 0 shows until the machine with idx 1 passes level 50, then element 1 replaces it.
	/// </summary>
	public GameObject[] _spriteComputer;
	public GameObject[] _spriteSecurity;
	public GameObject[] _spriteServer;
	public GameObject _spriteGPS;
	public GameObject _spriteInternet;
	public GameObject _spritePetDog;
	public GameObject _spritePetCat;
	private void Awake()
	{
		_gameDatas = GetComponent<CGameDatas>();
		ConsumTick = 0f;
		ConsumClick = 0f;
		Screen.SetResolution(720, 1280, fullscreen: true);
	}

	private void Start()
	{
		_animScript = GameObject.Find("AnimationManager").GetComponent<CAnimationManager>();
		_soundScript = GameObject.Find("TypingSoundManager").GetComponent<CSoundManager>();
		GameObject ledManager = GameObject.Find("WarningAndFeverLEDManager");
		_warningScript = ledManager.GetComponent<CWarningLED>();
		_feverScript = ledManager.GetComponent<CFeverLED>();
		// Adding 0 redraws the stored total without changing it.
		GoldImport(0.0);
		_soundScript.BackGroundSound();
		// Rebuilds the costume bonus from the unscaled per-level values that SetCostumeBonus saved
		// in the user data, so the bonus survives restarts.
		DataBonus dataBonus = new DataBonus();
		dataBonus.tickBonusPoint = _gameDatas._dataUser.CTtickBonusPoint;
		dataBonus.tickBonusPercent = _gameDatas._dataUser.CTtickBonusPercent;
		dataBonus.tickBonusTime = _gameDatas._dataUser.CTtickBonusTime;
		dataBonus.clickBonusPoint = _gameDatas._dataUser.CTclickBonusPoint;
		dataBonus.clickBonusPercent = _gameDatas._dataUser.CTclickBonusPercent;
		dataBonus.feverBonusDurationTime = _gameDatas._dataUser.CTfeverBonusDurationTime;
		dataBonus.warningBonusDurationTime = _gameDatas._dataUser.CTwarningBonusDurationTime;
		dataBonus.boxEventTime = _gameDatas._dataUser.CTboxEventTime;
		ChangeCostume(_gameDatas._dataCostume.SetIdx);
		SetCostumeBonus(dataBonus, GetCostumeLevel(_gameDatas._dataCostume.SetIdx));
		// The first tick waits one full tick interval, read after the costume bonus is applied.
		Invoke("StartTickCoroutine", GetTickBaseTime());
		MainSpriteMachine();
		MainSpritePet();
		_orgfwTickCount = _fwTickCount;
		SetFeverCount();
		// Autosave, fever decay and warning decay run for the life of this component.
		StartCoroutine(SaveDataCoroutine());
		StartCoroutine(TickDownFever());
		StartCoroutine(TickDownWarning());
	}

	private void StartTickCoroutine()
	{
		StartCoroutine(TickImport());
	}

	private void OnApplicationQuit()
	{
		DataSaves();
	}

	/// <summary>
	/// Saving again on quit and on going to background keeps progress made since the last 5-second
	/// autosave.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			DataSaves();
		}
	}

	private IEnumerator SaveDataCoroutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(5f);
			DataSaves();
		}
	}

	/// <summary>
	/// Writes ten data blocks under fixed keys; the gold total is not among them, because
	/// GoldImport writes it to PlayerPrefs directly.
	/// </summary>
	private void DataSaves()
	{
		_gameDatas.DataSave("DataUser", _gameDatas._dataUser);
		_gameDatas.DataSave("DataMachine", _gameDatas._dataMachine);
		_gameDatas.DataSave("DataPet", _gameDatas._dataPet);
		_gameDatas.DataSave("DataCostume", _gameDatas._dataCostume);
		_gameDatas.DataSave("DataCool", _gameDatas._dataCoolTime);
		_gameDatas.DataSave("DataOption", _gameDatas._dataOption);
		_gameDatas.DataSave("DataConsum", _gameDatas._dataConsum);
		_gameDatas.DataSave("DataEMP", _gameDatas._dataEmp);
		_gameDatas.DataSave("DataLOL", _gameDatas._dataLol);
		_gameDatas.DataSave("DataCOM", _gameDatas._dataCom);
	}

	/// <summary>
	/// Only turns sprites on, never off; it runs at Start and after each machine level change.
	/// </summary>
	private void MainSpriteMachine()
	{
		int computerLevel = GetMachineLevel(1);
		if (computerLevel > 50 && !_spriteComputer[1].activeSelf)
		{
			_spriteComputer[0].SetActive(value: false);
			_spriteComputer[1].SetActive(value: true);
		}
		// Ceiling of a tenth of the level: level 25 gives 2.5, rounded up to 3 sprites, capped by
		// the array length; level 0 shows none.
		double serverCount = Math.Ceiling(GetMachineLevel(2) * 0.1);
		for (int i = 0; i < serverCount && i < _spriteServer.Length; i++)
		{
			_spriteServer[i].SetActive(value: true);
		}
		double securityCount = Math.Ceiling(GetMachineLevel(3) * 0.1);
		for (int i = 0; i < securityCount && i < _spriteSecurity.Length; i++)
		{
			_spriteSecurity[i].SetActive(value: true);
		}
		int gpsLevel = GetMachineLevel(4);
		if (gpsLevel > 0 && !_spriteGPS.activeSelf)
		{
			_spriteGPS.SetActive(value: true);
		}
		int internetLevel = GetMachineLevel(5);
		if (internetLevel > 0 && !_spriteInternet.activeSelf)
		{
			_spriteInternet.SetActive(value: true);
		}
	}

	private void MainSpritePet()
	{
		int dogLevel = GetPetLevel(1);
		if (dogLevel > 0 && !_spritePetDog.activeSelf)
		{
			_spritePetDog.SetActive(value: true);
		}
		int catLevel = GetPetLevel(2);
		if (catLevel > 0 && !_spritePetCat.activeSelf)
		{
			_spritePetCat.SetActive(value: true);
		}
	}

	public void SetConsumTick(float point)
	{
		this.ConsumTick = point;
	}

	public void SetConsumClick(float point)
	{
		this.ConsumClick = point;
	}

	/// <summary>
	/// Sums base, bought and costume points; any mode other than Tick or Click gives 0.
	/// </summary>
	public double GetImportGold(string mode)
	{
		double gold = 0.0;
		if (mode == "Tick")
		{
			gold = _tickBasePoint + _gameDatas._dataUser.tickBonusPoint + _costumeBonus.tickBonusPoint;
		}
		else if (mode == "Click")
		{
			gold = _clickBasePoint + _gameDatas._dataUser.clickBonusPoint + _costumeBonus.clickBonusPoint;
		}
		return gold;
	}

	/// <summary>
	/// Same modes as GetImportGold; any other mode gives 0 percent.
	/// </summary>
	public float GetImportPercent(string mode)
	{
		float result = 0f;
		if (mode == "Tick")
		{
			result = _gameDatas._dataUser.tickBonusPercent + _costumeBonus.tickBonusPercent;
		}
		else if (mode == "Click")
		{
			result = _gameDatas._dataUser.clickBonusPercent + _costumeBonus.clickBonusPercent;
		}
		return result;
	}

	/// <summary>
	/// Reads back the string form that GoldImport writes.
	/// </summary>
	public double GetTotalGold()
	{
		return double.Parse(PlayerPrefs.GetString("totalGold"));
	}

	public float GetWarningPoint()
	{
		return _warningPoint;
	}

	public float GetFeverPoint()
	{
		return _feverPoint;
	}

	/// <summary>
	/// Applies the percent bonus, then the fever factor while fever is active. Example: base 10
	/// with 50 percent gives 10 + 10 × 0.5 = 15; with fever and _feverBonusPercent 2 it becomes 30.
	/// </summary>
	public double PointCalculat(double basePoint, float bonusePercent)
	{
		double point = basePoint;
		point += point * (bonusePercent * 0.01);
		if (_feverBonusPercent > 0f && _feverState)
		{
			point *= _feverBonusPercent;
		}
		return point;
	}

	/// <summary>
	/// Base, bought and costume seconds added together; fever duration and tick interval use the
	/// same sum.
	/// </summary>
	public float GetWarningDurationTime()
	{
		return _warningBaseDurationTime + _gameDatas._dataUser.warningBonusDurationTime + _costumeBonus.warningBonusDurationTime;
	}

	public float GetFeverDurationTime()
	{
		return _feverBaseDurationTime + _gameDatas._dataUser.feverBonusDurationTime + _costumeBonus.feverBonusDurationTime;
	}

	public float GetTickBaseTime()
	{
		return _tickBaseTime + _gameDatas._dataUser.tickBonusTime + _costumeBonus.tickBonusTime;
	}

	/// <summary>
	/// Only the costume contributes to the event time.
	/// </summary>
	public float GetEventTime()
	{
		return _costumeBonus.boxEventTime;
	}

	/// <summary>
	/// These add to the saved user totals, so repeated calls accumulate.
	/// </summary>
	public void SetTickBonuse(int point, float percent, float time)
	{
		_gameDatas._dataUser.tickBonusPoint += point;
		_gameDatas._dataUser.tickBonusPercent += percent;
		_gameDatas._dataUser.tickBonusTime += time;
	}

	public void SetClickBonuse(int point, float percent)
	{
		_gameDatas._dataUser.clickBonusPoint += point;
		_gameDatas._dataUser.clickBonusPercent += percent;
	}

	public void FeverBonus(float time)
	{
		_gameDatas._dataUser.feverBonusDurationTime += time;
	}

	public void WarningBonus(float time)
	{
		_gameDatas._dataUser.warningBonusDurationTime += time;
	}

	/// <summary>
	/// The fever target is _fwTickCount less the saved reduction, so 30 less 5 gives 25 clicks; the
	/// shown counter restarts at 0.
	/// </summary>
	public void SetFeverCount()
	{
		_orgfwTickCount = _fwTickCount - _gameDatas._dataMachine.minusFeverCount;
		SetFeverText(0, _orgfwTickCount);
	}

	/// <summary>
	/// Accumulates the reduction, which takes effect the next time SetFeverCount runs.
	/// </summary>
	public void SetFeverCountData(int count)
	{
		_gameDatas._dataMachine.minusFeverCount += count;
	}

	/// <summary>
	/// Seconds left are taken from wall-clock time since the recorded start: a 600 s cooldown
	/// started 250 s ago gives 350. The result is negative once the cooldown has expired and 0 if
	/// no record matches, and a matching record is removed either way.
	/// </summary>
	public double GetStartCoolTime(string _itemName)
	{
		double leftTime = 0.0;
		for (int i = 0; i < _gameDatas._dataCoolTime.items.Count; i++)
		{
			if (_gameDatas._dataCoolTime.items[i].name == _itemName)
			{
				DateTime startTime = _gameDatas._dataCoolTime.items[i].startTime;
				TimeSpan elapsed = DateTime.Now - startTime;
				leftTime = _gameDatas._dataCoolTime.items[i].coolTime - elapsed.TotalSeconds;
				DeleteCoolTimeData(_itemName);
				break;
			}
		}
		return leftTime;
	}

	public void DeleteCoolTimeData(string _itemName)
	{
		for (int i = 0; i < _gameDatas._dataCoolTime.items.Count; i++)
		{
			if (_gameDatas._dataCoolTime.items[i].name == _itemName)
			{
				_gameDatas._dataCoolTime.items.RemoveAt(i);
				break;
			}
		}
	}

	private void SetFeverText(int tick, int total)
	{
		_feverCountText.text = tick + " / " + total;
	}

	/// <summary>
	/// A cooldown of 0 or less starts nothing and records nothing.
	/// </summary>
	public void UseItem(GameObject _useTimePanel, Text _useCoolTime, int _coolTime, string itemName)
	{
		if (_coolTime > 0)
		{
			StartCoroutine(UseCoolTimeCo(_useTimePanel, _useCoolTime, _coolTime, itemName));
		}
	}

	/// <summary>
	/// Records the start time so GetStartCoolTime can recover the cooldown later, then counts down
	/// once a second.
	/// </summary>
	private IEnumerator UseCoolTimeCo(GameObject _useTimePanel, Text _useCoolTime, int _coolTime, string _itemName)
	{
		_useTimePanel.SetActive(value: true);
		_useCoolTime.text = string.Empty;
		DateTime startTime = DateTime.Now;
		DataCoolTimeList itemData = new DataCoolTimeList();
		itemData.name = _itemName;
		itemData.startTime = startTime;
		itemData.coolTime = _coolTime;
		_gameDatas._dataCoolTime.items.Add(itemData);
		int leftTime = _coolTime;
		// Runs while leftTime is 0 or more, so 00:00:00 shows for one second before the panel
		// hides.
		while (0 <= leftTime)
		{
			TimeSpan t = TimeSpan.FromSeconds(leftTime);
			// Hours come from TotalHours, so 3661 s shows as 01:01:01 and spans over a day still
			// show whole hours.
			string text = $"{(int)t.TotalHours:D2}:{t.Minutes:D2}:{t.Seconds:D2}";
			_useCoolTime.text = text;
			TimeSpan compareTime = DateTime.Now - startTime;
			// WaitForSeconds can drift from real time, so when the whole seconds elapsed differ
			// from the count the loop has made, leftTime is recomputed from the clock.
			if (Math.Truncate(compareTime.TotalSeconds) != _coolTime - leftTime)
			{
				leftTime = _coolTime - int.Parse(Math.Truncate(compareTime.TotalSeconds).ToString());
			}
			yield return new WaitForSeconds(1f);
			leftTime--;
		}
		_useTimePanel.SetActive(value: false);
		DeleteCoolTimeData(_itemName);
	}

	/// <summary>
	/// Linear membership test on saved indexes; EmpAdd does not check for duplicates, and this
	/// lookup still reports presence either way.
	/// </summary>
	public bool GetIsEmp(int idx)
	{
		bool result = false;
		for (int i = 0; i < _gameDatas._dataEmp.items.Count; i++)
		{
			if (_gameDatas._dataEmp.items[i] == idx)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public void EmpAdd(int idx)
	{
		_gameDatas._dataEmp.items.Add(idx);
	}

	public bool GetIsLol(int idx)
	{
		bool result = false;
		for (int i = 0; i < _gameDatas._dataLol.items.Count; i++)
		{
			if (_gameDatas._dataLol.items[i] == idx)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public void LolAdd(int idx)
	{
		_gameDatas._dataLol.items.Add(idx);
	}

	public bool GetIsCom(int idx)
	{
		bool result = false;
		for (int i = 0; i < _gameDatas._dataCom.items.Count; i++)
		{
			if (_gameDatas._dataCom.items[i] == idx)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public void ComAdd(int idx)
	{
		_gameDatas._dataCom.items.Add(idx);
	}

	public int GetConsumCount(int idx)
	{
		int result = 0;
		for (int i = 0; i < _gameDatas._dataConsum.items.Count; i++)
		{
			if (_gameDatas._dataConsum.items[i].idx == idx)
			{
				result = _gameDatas._dataConsum.items[i].count;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Upsert by idx: an existing entry takes the new count, otherwise the passed object itself is
	/// appended to the list.
	/// </summary>
	public void ConsumCountUp(DataConsumCount info)
	{
		bool found = false;
		for (int i = 0; i < _gameDatas._dataConsum.items.Count; i++)
		{
			if (_gameDatas._dataConsum.items[i].idx == info.idx)
			{
				_gameDatas._dataConsum.items[i].count = info.count;
				found = true;
				break;
			}
		}
		if (!found)
		{
			_gameDatas._dataConsum.items.Add(info);
		}
	}

	/// <summary>
	/// Same upsert as ConsumCountUp, followed by a refresh of the machine sprites.
	/// </summary>
	public void MachineLevelUp(DataMachineInfo info)
	{
		bool found = false;
		for (int i = 0; i < _gameDatas._dataMachine.items.Count; i++)
		{
			if (_gameDatas._dataMachine.items[i].idx == info.idx)
			{
				_gameDatas._dataMachine.items[i].level = info.level;
				found = true;
				break;
			}
		}
		if (!found)
		{
			_gameDatas._dataMachine.items.Add(info);
		}
		MainSpriteMachine();
	}

	/// <summary>
	/// A machine with no record has level 0.
	/// </summary>
	public int GetMachineLevel(int idx)
	{
		int result = 0;
		for (int i = 0; i < _gameDatas._dataMachine.items.Count; i++)
		{
			if (_gameDatas._dataMachine.items[i].idx == idx)
			{
				result = _gameDatas._dataMachine.items[i].level;
				break;
			}
		}
		return result;
	}

	public void PetLevelUp(DataPetInfo info)
	{
		bool found = false;
		for (int i = 0; i < _gameDatas._dataPet.items.Count; i++)
		{
			if (_gameDatas._dataPet.items[i].idx == info.idx)
			{
				_gameDatas._dataPet.items[i].level = info.level;
				found = true;
				break;
			}
		}
		if (!found)
		{
			_gameDatas._dataPet.items.Add(info);
		}
		MainSpritePet();
	}

	public int GetPetLevel(int idx)
	{
		int result = 0;
		for (int i = 0; i < _gameDatas._dataPet.items.Count; i++)
		{
			if (_gameDatas._dataPet.items[i].idx == idx)
			{
				result = _gameDatas._dataPet.items[i].level;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// A new costume entry starts out unequipped.
	/// </summary>
	public void CostumeLevelUp(DataCostumeInfo info)
	{
		bool found = false;
		for (int i = 0; i < _gameDatas._dataCostume.items.Count; i++)
		{
			if (_gameDatas._dataCostume.items[i].idx == info.idx)
			{
				_gameDatas._dataCostume.items[i].level = info.level;
				found = true;
				break;
			}
		}
		if (!found)
		{
			info.isSet = false;
			_gameDatas._dataCostume.items.Add(info);
		}
	}

	public int GetCostumeLevel(int idx)
	{
		int result = 0;
		for (int i = 0; i < _gameDatas._dataCostume.items.Count; i++)
		{
			if (_gameDatas._dataCostume.items[i].idx == idx)
			{
				result = _gameDatas._dataCostume.items[i].level;
				break;
			}
		}
		return result;
	}

	public bool GetCostumeisSet(int idx)
	{
		bool result = false;
		for (int i = 0; i < _gameDatas._dataCostume.items.Count; i++)
		{
			if (_gameDatas._dataCostume.items[i].idx == idx)
			{
				result = _gameDatas._dataCostume.items[i].isSet;
				break;
			}
		}
		return result;
	}

	public void AddCostumeInfo(DataCostumeInfo info)
	{
		_gameDatas._dataCostume.items.Add(info);
	}

	/// <summary>
	/// Only entries with this idx are marked equipped, the idx is saved as the selection, and
	/// sprite idx - 1 is shown, so idx is 1-based.
	/// </summary>
	public void ChangeCostume(int idx)
	{
		for (int i = 0; i < _gameDatas._dataCostume.items.Count; i++)
		{
			if (_gameDatas._dataCostume.items[i].idx == idx)
			{
				_gameDatas._dataCostume.items[i].isSet = true;
			}
			else
			{
				_gameDatas._dataCostume.items[i].isSet = false;
			}
		}
		_gameDatas._dataCostume.SetIdx = idx;
		for (int j = 0; j < _spriteCharacter.Length; j++)
		{
			_spriteCharacter[j].SetActive(value: false);
		}
		_spriteCharacter[idx - 1].SetActive(value: true);
	}

	/// <summary>
	/// Scales each per-level value by the level, so tickBonusPoint 3 at level 4 gives 12, and saves
	/// the unscaled values in the CT fields that Start reads back.
	/// </summary>
	public void SetCostumeBonus(DataBonus info, int level)
	{
		_costumeBonus.tickBonusPoint = info.tickBonusPoint * level;
		_costumeBonus.tickBonusPercent = info.tickBonusPercent * level;
		_costumeBonus.tickBonusTime = info.tickBonusTime * level;
		_costumeBonus.clickBonusPoint = info.clickBonusPoint * level;
		_costumeBonus.clickBonusPercent = info.clickBonusPercent * level;
		_costumeBonus.feverBonusDurationTime = info.feverBonusDurationTime * level;
		_costumeBonus.warningBonusDurationTime = info.warningBonusDurationTime * level;
		_costumeBonus.boxEventTime = info.boxEventTime * level;
		_gameDatas._dataUser.CTtickBonusPoint = info.tickBonusPoint;
		_gameDatas._dataUser.CTtickBonusPercent = info.tickBonusPercent;
		_gameDatas._dataUser.CTtickBonusTime = info.tickBonusTime;
		_gameDatas._dataUser.CTclickBonusPoint = info.clickBonusPoint;
		_gameDatas._dataUser.CTclickBonusPercent = info.clickBonusPercent;
		_gameDatas._dataUser.CTfeverBonusDurationTime = info.feverBonusDurationTime;
		_gameDatas._dataUser.CTwarningBonusDurationTime = info.warningBonusDurationTime;
		_gameDatas._dataUser.CTboxEventTime = info.boxEventTime;
	}

	/// <summary>
	/// Click gold is credited on every click; fever counting and the warning roll advance only
	/// outside fever.
	/// </summary>
	public void BtnclickImport()
	{
		ClickImport();
		if (!_feverState)
		{
			_tempfwTickCount++;
			// Reduces to 1 / _orgfwTickCount, so with 20 required clicks each click adds 0.05 and
			// the meter reaches about 1 as the count completes.
			_feverPoint += 1f / _orgfwTickCount * 100f * 0.01f;
			_feverScript.FillSetting();
			SetFeverText(_tempfwTickCount, _orgfwTickCount);
			WarningUp();
		}
		// Fever starts once the counter reaches the target, and the counter then restarts from 0.
		if (_tempfwTickCount >= _orgfwTickCount)
		{
			FeverUp();
			_tempfwTickCount = 0;
		}
	}

	public void GoldImport(double gold)
	{
		double total = GetTotalGold();
		// Fractions round up before adding, so 15.2 adds 16.
		total += Math.Ceiling(gold);
		ShowTotalGold(total);
		// "R" keeps every digit, where the default form rounds to 15 of them.
		PlayerPrefs.SetString("totalGold", total.ToString("R"));
	}

	private void ClickImport()
	{
		double importGold = GetImportGold("Click");
		float importPercent = GetImportPercent("Click");
		if (ConsumClick > 0f)
		{
			importGold *= ConsumClick;
		}
		double gold = PointCalculat(importGold, importPercent);
		GoldImport(gold);
		_soundScript.TypingSoundPlay();
		ShowGoldAnim(gold);
	}

	private void ShowGoldAnim(double gold)
	{
		GameObject obj = CObjectPool.current.GetObject(_goldAnimText);
		obj.transform.SetParent(_goldAnimPos, worldPositionStays: false);
		obj.GetComponent<RectTransform>().localPosition = Vector2.zero;
		obj.GetComponent<RectTransform>().localScale = Vector2.one;
		// The n0 format adds thousands separators and drops decimals.
		obj.GetComponent<Text>().text = "+" + string.Format("{0:n0}", gold);
		obj.SetActive(value: true);
	}

	private void FeverUp()
	{
		_feverState = true;
		_feverScript.Burning();
		_animScript.FeverAnimatorControll();
		_soundScript.BackGroundFeverSound();
	}

	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so this passes only on 1, for
	/// about half of counted clicks.
	/// </summary>
	private void WarningUp()
	{
		if (UnityEngine.Random.Range(0, 2) != 0)
		{
			_warningPoint += _fwTickPoint;
			_warningScript.FillSetting();
			// Warning starts once the meter reaches 1; tick income then pauses until
			// ClearFeverWarning.
			if (_warningPoint >= 1f)
			{
				_warningState = true;
				_warningScript.Burning();
				_animScript.WarningAnimatorControll();
				_soundScript.BackGroundWarningSound();
			}
		}
	}

	/// <summary>
	/// Resets both meters and both flags, the visuals and the music, then recomputes the fever
	/// target from current data.
	/// </summary>
	public void ClearFeverWarning()
	{
		_feverState = false;
		_feverPoint = 0f;
		_warningState = false;
		_warningPoint = 0f;
		_warningScript.FillClear();
		_feverScript.FillClear();
		_animScript.FeverWarningClear();
		_soundScript.BackGroundSoundClear();
		_soundScript.BackGroundSound();
		SetFeverCount();
	}

	/// <summary>
	/// While warning is active, the tick interval is 0 or less, or tick gold is 0 or less, the loop
	/// waits one frame and checks again instead of crediting.
	/// </summary>
	private IEnumerator TickImport()
	{
		while (true)
		{
			if (GetTickBaseTime() <= 0f || _warningState)
			{
				yield return null;
				continue;
			}
			double baseGold = GetImportGold("Tick");
			float basePercent = GetImportPercent("Tick");
			if (ConsumTick > 0f)
			{
				baseGold *= ConsumTick;
			}
			if (baseGold <= 0.0)
			{
				yield return null;
				continue;
			}
			double gold = PointCalculat(baseGold, basePercent);
			GoldImport(gold);
			_soundScript.TypingSoundPlay();
			ShowGoldAnim(gold);
			// The interval is read again after each payout, so bonus changes apply from the next
			// tick.
			yield return new WaitForSeconds(GetTickBaseTime());
		}
	}

	/// <summary>
	/// Decay stops while fever or warning is active, and the meter is clamped so it never drops
	/// below 0.
	/// </summary>
	private IEnumerator TickDownFever()
	{
		while (true)
		{
			if (_feverState || _warningState)
			{
				yield return null;
				continue;
			}
			if (_feverPoint > 0f)
			{
				_feverPoint -= _fwTickPoint;
				_feverPoint = _feverPoint < 0f ? 0f : _feverPoint;
			}
			_feverScript.FillSetting();
			yield return new WaitForSeconds(_feverDownTime);
		}
	}

	/// <summary>
	/// Same decay as TickDownFever, applied to the warning meter on its own interval.
	/// </summary>
	private IEnumerator TickDownWarning()
	{
		while (true)
		{
			if (_feverState || _warningState)
			{
				yield return null;
				continue;
			}
			if (_warningPoint > 0f)
			{
				_warningPoint -= _fwTickPoint;
				_warningPoint = _warningPoint < 0f ? 0f : _warningPoint;
			}
			_warningScript.FillSetting();
			yield return new WaitForSeconds(_warningDownTime);
		}
	}

	private void ShowTotalGold(double gold)
	{
		// A total of zero or less shows as $0.
		if (gold <= 0.0)
		{
			_goldText.text = "$0";
			return;
		}
		string[] units = { string.Empty, "만", "억", "조", "경" };
		string text = string.Empty;
		// Number of 4-digit groups, taken from the length of the fixed-point string form. For
		// 123456789 that is 9 characters, so 3 groups.
		int groupCount = (int)Math.Ceiling(gold.ToString("F0").Length * 0.25f);
		double rest = gold;
		for (int i = 0; i < groupCount; i++)
		{
			// Each pass takes the lowest four digits as the group and the rest carries on. For
			// 123456789 the groups come out as 6789, 2345, then 1, which prints as "1억2345만6789".
			double group = rest % 10000.0;
			rest = (rest - group) / 10000.0;
			// A group whose digits are all zero is left out of the text, with its unit.
			if (group > 0.0)
			{
				text = group + units[i] + text;
			}
		}
		_goldText.text = "$" + text;
	}
}
