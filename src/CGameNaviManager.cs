/*
 * Keeps a stack of panel names so that Escape and back actions close panels in the reverse order
 * they were opened. Each Btn...Open method shows one panel and pushes its name; BackSpace hides
 * the panel named on top and pops it, and when the stack is empty it opens the quit panel instead.
 * Start calls init on every panel controller before looking up the GoogleManager object.
 */
using System.Collections.Generic;
using UnityEngine;

public class CGameNaviManager : MonoBehaviour
{
	private CGoogleManager _googleManager;
	/// <summary>
	/// Panel names in opening order; the last entry is the one the next back action closes.
	/// </summary>
	private List<string> _listNav = new List<string>();
	public IceBoxCtrl _iceBoxCtrl;
	public CostumeCtrl _costumeCtrl;
	public UpgradeCtrl _upgradeCtrl;
	public PetCtrl _petCtrl;
	public QuitCtrl _quitCtrl;
	public ItemGetCtrl _itemGetCtrl;
	public EventNomalGetCtrl _eventNomalGetCtrl;
	public EventRareGetCtrl _eventRareGetCtrl;
	public ItemNweGetCtrl _itemNweGetCtrl;
	public PhoneCtrl _phoneCtrl;
	public PhoneCharacterCtrl _phoneCharacterCtrl;
	public PhoneSettingCtrl _phoneSettingCtrl;
	public PhoneEMPCtrl _phoneEMPCtrl;
	public PhoneLOLCtrl _phoneLOLCtrl;
	public PhoneCOMCtrl _phoneCOMCtrl;

	private void Start()
	{
		Init();
		_googleManager = GameObject.Find("GoogleManager").GetComponent<CGoogleManager>();
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			BackSpace();
		}
	}

	private void Init()
	{
		_iceBoxCtrl.init();
		_costumeCtrl.init();
		_upgradeCtrl.init();
		_petCtrl.init();
		_itemGetCtrl.init();
		_eventNomalGetCtrl.init();
		_eventRareGetCtrl.init();
		_itemNweGetCtrl.init();
		_quitCtrl.init();
		_phoneCtrl.init();
		_phoneCharacterCtrl.init();
		_phoneSettingCtrl.init();
		_phoneEMPCtrl.init();
		_phoneLOLCtrl.init();
		_phoneCOMCtrl.init();
	}

	public void BtnPhoneOpen()
	{
		_phoneCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("Phone");
	}

	public void BtnphoneCharacterOpen()
	{
		_phoneCharacterCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("phoneCharacter");
	}

	public void BtnphoneSettingOpen()
	{
		_phoneSettingCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("phoneSetting");
	}

	public void BtnphoneEmpOpen()
	{
		_phoneEMPCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("phoneEmp");
	}

	public void BtnphoneLOLOpen()
	{
		_phoneLOLCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("phoneLOL");
	}

	public void BtnphoneCOMOpen()
	{
		_phoneCOMCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("phoneCOM");
	}

	public void BtnIceBoxOpen()
	{
		_iceBoxCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("IceBox");
	}

	public void BtnItemGetOpen()
	{
		_itemGetCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("ItemGet");
	}

	public void BtnEventNomalItemGetOpen()
	{
		_eventNomalGetCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("EventNomalGet");
	}

	public void BtnEventRareItemGetOpen()
	{
		_eventRareGetCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("EventRareGet");
	}

	public void BtnNewItemGetOpen()
	{
		_itemNweGetCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("ItemNewGet");
	}

	public void BtnUpgradeOpen()
	{
		_upgradeCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("Upgrade");
	}

	public void BtnCostumeOpen()
	{
		_costumeCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("Costume");
	}

	public void BtnPetOpen()
	{
		_petCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("Pet");
	}

	public void BtnQuitOpen()
	{
		_quitCtrl.PanelSetActive(_setActive: true);
		NavigationAdd("Quit");
	}

	public void BtnAppQuit()
	{
		Application.Quit();
	}

	public void NavigationAdd(string navi)
	{
		_listNav.Add(navi);
	}

	/// <summary>
	/// Expects a non-empty list; BackSpace checks the count before calling it.
	/// </summary>
	public void NavigationRemove()
	{
		_listNav.RemoveAt(_listNav.Count - 1);
	}

	/// <summary>
	/// Backs out one panel at a time until the Phone entry itself has been closed, so every panel
	/// opened on top of the phone closes along with it.
	/// </summary>
	public void BtnPhoneHome()
	{
		bool phoneOpen = true;
		while (phoneOpen)
		{
			string navi = _listNav[_listNav.Count - 1];
			if (navi == "Phone")
			{
				phoneOpen = false;
			}
			BackSpace();
		}
	}

	public void BackSpace()
	{
		int count = _listNav.Count;
		if (count <= 0)
		{
			// With nothing open, back opens the quit panel, which pushes Quit so that the next
			// back closes it again.
			BtnQuitOpen();
			return;
		}
		string navi = _listNav[count - 1];
		// A name with no case here is still popped below, and no panel is hidden for it.
		switch (navi)
		{
		case "Phone":
			_phoneCtrl.PanelSetActive(_setActive: false);
			break;
		case "phoneCharacter":
			_phoneCharacterCtrl.PanelSetActive(_setActive: false);
			break;
		case "phoneSetting":
			_phoneSettingCtrl.PanelSetActive(_setActive: false);
			break;
		case "phoneEmp":
			_phoneEMPCtrl.PanelSetActive(_setActive: false);
			break;
		case "phoneLOL":
			_phoneLOLCtrl.PanelSetActive(_setActive: false);
			break;
		case "phoneCOM":
			_phoneCOMCtrl.PanelSetActive(_setActive: false);
			break;
		case "IceBox":
			_iceBoxCtrl.PanelSetActive(_setActive: false);
			break;
		case "ItemGet":
			_itemGetCtrl.PanelSetActive(_setActive: false);
			break;
		case "Upgrade":
			_upgradeCtrl.PanelSetActive(_setActive: false);
			break;
		case "Costume":
			_costumeCtrl.PanelSetActive(_setActive: false);
			break;
		case "Pet":
			_petCtrl.PanelSetActive(_setActive: false);
			break;
		case "Quit":
			_quitCtrl.PanelSetActive(_setActive: false);
			break;
		case "EventNomalGet":
			_eventNomalGetCtrl.PanelSetActive(_setActive: false);
			break;
		case "EventRareGet":
			_eventRareGetCtrl.PanelSetActive(_setActive: false);
			break;
		case "ItemNewGet":
			_itemNweGetCtrl.PanelSetActive(_setActive: false);
			break;
		}
		NavigationRemove();
	}

	/// <summary>
	/// Forwards to the CGoogleManager that Start finds by object name.
	/// </summary>
	public void GamesAchievementUI()
	{
		_googleManager.GooglePlayGamesAchievementUI();
	}
}
