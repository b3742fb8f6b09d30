/*
 * Opens and closes the game's menu panels in answer to UI button calls and keeps a list of names
 * for panels that were opened. Start hides every panel, and each handler then switches a few
 * GameObjects on or off directly. The ice box and costume screens hide each other when one opens.
 * The name list grows only through the open handlers, loses an entry only on the store buy back
 * button, and the back button reads it without acting on it.
 */
using UnityEngine;
using System.Collections.Generic;


public class CGameButtonManager : MonoBehaviour
{
    [Header("PhoneMainPanel")]
    public GameObject _phonePanel;

    [Header("IceBoxMainPanel")]
    public GameObject _iceBoxPanel;
    public GameObject _iceBoxChoicePanel;

    [Header("CostumeMainPanel")]
    public GameObject _costumePanel;
    public GameObject _costumeChoicePanel;

    [Header("StoreMainButton")]
    public GameObject _storePanel;
    public GameObject _storeChoicePanel;
    public GameObject _storeBuyPanel;

    [Header("MailMainButton")]
    public GameObject _emailPanel;
    public GameObject _emailChoicePanel;


    /// <summary>
    /// Holds the names pushed by the open handlers, newest last. Nothing here clears it, so opening
    /// a panel twice adds its name twice.
    /// </summary>
    public List<string> _listpanel;

    /// <summary>
    /// Runs once so that every panel starts hidden, whatever its state in the scene.
    /// </summary>
    void Start()
    {
        _phonePanel.SetActive(false);

        _iceBoxPanel.SetActive(false);
        _iceBoxChoicePanel.SetActive(false);

        _costumePanel.SetActive(false);
        _costumeChoicePanel.SetActive(false);

        _storePanel.SetActive(false);
        _storeChoicePanel.SetActive(false);
        _storeBuyPanel.SetActive(false);

        _emailPanel.SetActive(false);
        _emailChoicePanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Hides the ice box and costume screens and their choice panels before showing the phone, so
    /// neither stays over it. Store and email panels are left as they are.
    /// </summary>
    public void OnPhoneOpenButton()
    {
        _listpanel.Add("MenuPanel");
        _iceBoxPanel.SetActive(false);
        _iceBoxChoicePanel.SetActive(false);
        _costumePanel.SetActive(false);
        _costumeChoicePanel.SetActive(false);
        _phonePanel.SetActive(true);
    }




    /// <summary>
    /// Closes the phone, ice box, store and email panels but leaves the costume panels and the name
    /// list as they are. OnHomeButton takes the same steps.
    /// </summary>
    public void OnPhoneAllCloseButton()
    {
        _phonePanel.SetActive(false);

        _iceBoxPanel.SetActive(false);
        _iceBoxChoicePanel.SetActive(false);

        _storePanel.SetActive(false);
        _storeChoicePanel.SetActive(false);
        _storeBuyPanel.SetActive(false);

        _emailPanel.SetActive(false);
        _emailChoicePanel.SetActive(false);
    }



    ///////////////////////////////////////////////////////////////
    ///// < Ice > /////




    //////////////////////////
    //IceBoxMainPage
    public void OnIceBoxOpenButton()
    {
        _costumePanel.SetActive(false);
        _costumeChoicePanel.SetActive(false);
        _iceBoxPanel.SetActive(true);
    }

    /// <summary>
    /// Only opens the choice panel. It is closed through OnIceBoxCloseButton, together with its
    /// main panel.
    /// </summary>
    public void OnIceBoxChoiceOpenButton()
    {
        _iceBoxChoicePanel.SetActive(true);
    }

    public void OnIceBoxCloseButton()
    {
        _iceBoxPanel.SetActive(false);
        _iceBoxChoicePanel.SetActive(false);
    }

    ////////////////////////// 






    ///////////////////////////////////////////////////////////////
    ///// <Costume> /////
    public void OnCostumeOpenButton()
    {
        _iceBoxPanel.SetActive(false);
        _iceBoxChoicePanel.SetActive(false);
        _costumePanel.SetActive(true);
    }

    public void OnCostumeChoiceOpenButton()
    {
        _costumeChoicePanel.SetActive(true);
    }

    public void OnICostumeCloseButton()
    {
        _costumePanel.SetActive(false);
        _costumeChoicePanel.SetActive(false);
    }
    ///////////////////////////////////////////////////////////////
    ///// < Home> /////
    public void OnHomeButton()
    {
        _phonePanel.SetActive(false);

        _iceBoxPanel.SetActive(false);
        _iceBoxChoicePanel.SetActive(false);

        _storePanel.SetActive(false);
        _storeChoicePanel.SetActive(false);
        _storeBuyPanel.SetActive(false);

        _emailPanel.SetActive(false);
        _emailChoicePanel.SetActive(false);
    }

    /// <summary>
    /// Reads the newest name in _listpanel and logs it; the list and the panels stay unchanged. An
    /// empty list returns before indexing, which would otherwise ask for index -1.
    /// </summary>
    public void OnOneBackButton()
    {
        int alistcount;
        string aname;

        alistcount = _listpanel.Count;


        if (alistcount <= 0)
        {
            return;
        }

        aname = _listpanel[alistcount - 1];

        Debug.Log(aname);
    }
    /////////////////////

    //Store

    public void OnStoreOpenButton()
    {
        _listpanel.Add("StorePanel");
        _storePanel.SetActive(true);
    }

    public void OnStoreChoiceOpenButton()
    {
        _listpanel.Add("StoreChoiceItemInfoPanel");
        _storeChoicePanel.SetActive(true);
    }

    public void OnStoreBuyOpenButton()
    {
        _listpanel.Add("BuyCheckPanel");
        _storeBuyPanel.SetActive(true);
    }

    public void OnStoreBuyBackButton()
    {
        // List.Remove drops only the first matching name, so a name that was added twice leaves
        // one copy behind.
        _listpanel.Remove("BuyCheckPanel");
        _storeBuyPanel.SetActive(false);
        _storeChoicePanel.SetActive(false);
    }


    // Email

    public void OnEmailOpenButton()
    {
        _listpanel.Add("EmailPanel");
        _emailPanel.SetActive(true);
    }

    public void OnEmailChoiceButton()
    {
        _listpanel.Add("EmailInfoPanel");
        _emailChoicePanel.SetActive(true);
    }
}
