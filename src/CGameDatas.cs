/*
 * Stores the game's persistent state as one binary file per data group under
 * Application.persistentDataPath and restores it at startup. Awake loads each group whose file
 * exists and writes defaults for the rest, seeding the first costume and its bonus on a fresh
 * start. Start then raises the user's percent bonuses from pet levels. DataLoad reads through
 * CGameDataBinder, which admits only the listed data types. Any read or write failure is
 * swallowed, which leaves the in-memory value as it was.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;

/// <summary>
/// Holds bonus values. DataUser inherits these as its base bonus and keeps separate costume copies
/// under the CT prefix.
/// </summary>
[System.Serializable]
public class DataBonus
{
    public int tickBonusPoint;
    public float tickBonusPercent;
    public float tickBonusTime;
    public int clickBonusPoint;
    public float clickBonusPercent;
    public float feverBonusDurationTime;
    public float warningBonusDurationTime;
    public float boxEventTime;
}

[System.Serializable]
public class DataUser : DataBonus
{
    public int level;
    /// <summary>
    /// The CT fields hold a costume bonus apart from the inherited base fields. Awake fills them
    /// from _firstCostume's bonus when no costume file exists.
    /// </summary>
    public int CTtickBonusPoint;
    public float CTtickBonusPercent;
    public float CTtickBonusTime;
    public int CTclickBonusPoint;
    public float CTclickBonusPercent;
    public float CTfeverBonusDurationTime;
    public float CTwarningBonusDurationTime;
    public float CTboxEventTime;

}


[System.Serializable]
public class DataConsum 
{
    public List<DataConsumCount> items = new List<DataConsumCount>();
}


[System.Serializable]
public class DataConsumCount 
{ 
    public int idx;
    /// <summary>
    /// HideInInspector only hides the field in the editor; the field is still serialized and saved
    /// with the rest.
    /// </summary>
    [HideInInspector]
    public int count;
}


[System.Serializable]
public class DataMachine
{
    public int minusFeverCount;
    public List<DataMachineInfo> items = new List<DataMachineInfo>();
}


[System.Serializable]
public class DataMachineInfo 
{ 
    public int idx;
    [HideInInspector]
    public int level;
}


[System.Serializable]
public class DataPet
{

    public List<DataPetInfo> items = new List<DataPetInfo>();


}

[System.Serializable]
public class DataPetInfo
{
    public int idx;
    [HideInInspector]
    public int level;
}


//Costume

[System.Serializable]
public class DataCostume
{
    public int SetIdx;
    public List<DataCostumeInfo> items = new List<DataCostumeInfo>();
}

[System.Serializable]
public class DataCostumeInfo
{
    public int idx;
    [HideInInspector]
    public int level;
    [HideInInspector]
    public bool isSet;
}

[System.Serializable]
public class DataEMP
{

    public List<int> items = new List<int>();


}




[System.Serializable]
public class DataOption
{
    public bool bgm;
    public bool effect;
}


//Cool
[System.Serializable]
public class DataCoolTime
{
    public List<DataCoolTimeList> items = new List<DataCoolTimeList>();
}

[System.Serializable]
public class DataCoolTimeList
{
    public string name;
    public System.DateTime startTime;
    public int coolTime;
}


// Restricts the types that may be read back from save files to the game's own data classes.
class CGameDataBinder : SerializationBinder
{
    /// <summary>
    /// Filled once by the static constructor and only read afterwards, keyed by each type's full
    /// name.
    /// </summary>
    static readonly Dictionary<string, Type> _allowedTypes = new Dictionary<string, Type>();

    static CGameDataBinder()
    {
        // Lists and arrays appear beside each item class because the formatter also records the
        // collection types behind List fields. DateTime is needed for DataCoolTimeList.startTime.
        Type[] types =
        {
            typeof(DataBonus), typeof(DataUser),
            typeof(DataConsum), typeof(DataConsumCount), typeof(List<DataConsumCount>), typeof(DataConsumCount[]),
            typeof(DataMachine), typeof(DataMachineInfo), typeof(List<DataMachineInfo>), typeof(DataMachineInfo[]),
            typeof(DataPet), typeof(DataPetInfo), typeof(List<DataPetInfo>), typeof(DataPetInfo[]),
            typeof(DataCostume), typeof(DataCostumeInfo), typeof(List<DataCostumeInfo>), typeof(DataCostumeInfo[]),
            typeof(DataEMP), typeof(List<int>), typeof(int[]),
            typeof(DataOption),
            typeof(DataCoolTime), typeof(DataCoolTimeList), typeof(List<DataCoolTimeList>), typeof(DataCoolTimeList[]),
            typeof(DateTime)
        };

        foreach (Type type in types)
        {
            _allowedTypes[type.FullName] = type;
        }
    }

    /// <summary>
    /// Only the type name is checked; the assembly name is ignored. An unlisted or null name
    /// throws, which aborts Deserialize. DataLoad catches that and keeps its default.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
        Type type;
        if (typeName != null && _allowedTypes.TryGetValue(typeName, out type)) return type;

        throw new SerializationException("Unexpected type in save data: " + typeName);
    }
}



public class CGameDatas : MonoBehaviour
{
    /// <summary>
    /// Only read when no DataCostume file exists, and it must be assigned in that case or Awake
    /// fails on the bonus copy.
    /// </summary>
    public ItemCostume1 _firstCostume;

    [HideInInspector] public DataUser _dataUser = new DataUser();
    [HideInInspector] public DataConsum _dataConsum = new DataConsum();
    [HideInInspector] public DataMachine _dataMachine = new DataMachine();
    [HideInInspector] public DataPet _dataPet = new DataPet();
    [HideInInspector] public DataCostume _dataCostume = new DataCostume();
    [HideInInspector] public DataOption _dataOption = new DataOption();
    [HideInInspector] public DataCoolTime _dataCoolTime = new DataCoolTime();


    /// <summary>
    /// These three lists share one type, and each is saved to its own file: DataEMP, DataLOL and
    /// DataCOM.
    /// </summary>
    [HideInInspector] public DataEMP _dataEmp = new DataEMP();
    [HideInInspector] public DataEMP _dataLol = new DataEMP();
    [HideInInspector] public DataEMP _dataCom = new DataEMP();

    /// <summary>
    /// Each group takes the same step: load it if its .dat file exists, otherwise save the current
    /// default so the file exists on the next run. DataUser is handled before DataCostume, because
    /// the fresh-costume branch changes the user bonus.
    /// </summary>
    void Awake()
    {
        if (IsFile("DataCool")) _dataCoolTime = DataLoad("DataCool", _dataCoolTime);
        else DataSave("DataCool", _dataCoolTime);

        // totalGold lives in PlayerPrefs as a string, not in a data file, and it is seeded with
        // "0" only when the key is missing.
        if (!PlayerPrefs.HasKey("totalGold"))
        {
            PlayerPrefs.SetString("totalGold", "0");
        }

        if (IsFile("DataConsum")) _dataConsum = DataLoad("DataConsum", _dataConsum);
        else DataSave("DataConsum", _dataConsum);

        if (IsFile("DataOption")) _dataOption = DataLoad("DataOption", _dataOption);
        else
        {
            // Sound options default to on only when no option file exists; a loaded file keeps its
            // saved values.
            _dataOption.bgm = true;
            _dataOption.effect = true;
            DataSave("DataOption", _dataOption);
        }

        if (IsFile("DataUser")) _dataUser = DataLoad("DataUser", _dataUser);
        else DataSave("DataUser", _dataUser);

        if (IsFile("DataMachine")) _dataMachine = DataLoad("DataMachine", _dataMachine);
        else
        {
            DataSave("DataMachine", _dataMachine);
        }

        if (IsFile("DataPet")) _dataPet = DataLoad("DataPet", _dataPet);
        else
        {
            DataSave("DataPet", _dataPet);
        }

        if (IsFile("DataCostume")) _dataCostume = DataLoad("DataCostume", _dataCostume);
        else
        {
            // A fresh costume file starts with costume 1 at level 1, marked as set, with SetIdx
            // pointing to it.
            DataCostumeInfo addCostume = new DataCostumeInfo();
            addCostume.idx = 1;
            addCostume.level = 1;
            addCostume.isSet = true;
            _dataCostume.SetIdx = 1;
            _dataCostume.items.Add(addCostume);


            // This branch also runs when only the costume file is missing. In that case a user
            // file loaded above has its CT bonus overwritten with the first costume's bonus.
            _dataUser.CTtickBonusPoint = _firstCostume._bonus.tickBonusPoint;
            _dataUser.CTtickBonusPercent = _firstCostume._bonus.tickBonusPercent;
            _dataUser.CTtickBonusTime = _firstCostume._bonus.tickBonusTime;
            _dataUser.CTclickBonusPoint = _firstCostume._bonus.clickBonusPoint;
            _dataUser.CTclickBonusPercent = _firstCostume._bonus.clickBonusPercent;
            _dataUser.CTfeverBonusDurationTime = _firstCostume._bonus.feverBonusDurationTime;
            _dataUser.CTwarningBonusDurationTime = _firstCostume._bonus.warningBonusDurationTime;
            _dataUser.CTboxEventTime = _firstCostume._bonus.boxEventTime;


            // The user file was written above before the bonus was copied, so it is written again.
            DataSave("DataUser", _dataUser);
            DataSave("DataCostume", _dataCostume);
        }

        if (IsFile("DataEMP")) _dataEmp = DataLoad("DataEMP", _dataEmp);
        else
        {
            DataSave("DataEMP", _dataEmp);
        }

        if (IsFile("DataLOL")) _dataLol = DataLoad("DataLOL", _dataLol);
        else
        {
            DataSave("DataLOL", _dataLol);
        }

        if (IsFile("DataCOM")) _dataCom = DataLoad("DataCOM", _dataCom);
        else
        {
            DataSave("DataCOM", _dataCom);
        }
    }

    /// <summary>
    /// Runs after Awake has loaded DataPet and DataUser. Each pet's level is the least percent
    /// bonus of its kind.
    /// </summary>
    void Start()
    {
        if (_dataPet.items.Count > 0)
        {


            // Bonuses only ever rise here. For example, a click percent of 2 with idx 1 pets at
            // levels 3 and 5 ends at 5. Other idx values are ignored, an empty list changes
            // nothing, and this method does not save the result.
            foreach (DataPetInfo info in _dataPet.items)
            {
                //CLICK
                if (info.idx == 1)
                {
                    if (info.level > _dataUser.clickBonusPercent)
                    {
                        _dataUser.clickBonusPercent = info.level;
                    }
                }

                //TICK
                if (info.idx == 2)
                {
                    if (info.level > _dataUser.tickBonusPercent)
                    {
                        _dataUser.tickBonusPercent = info.level;
                    }
                }
            }
        }

    }







    //////////////////////////

    bool IsFile(string fileName)
    {
        // Uses the same path form as DataLoad and DataSave: persistentDataPath, a slash, the name
        // and then .dat.
        FileInfo f = new FileInfo(Application.persistentDataPath + "/" + fileName + ".dat");

        return f.Exists;
    }

    void FileDelete(string fileName)
    {
        // FileInfo.Delete does not throw when the file is absent.
        FileInfo f = new FileInfo(Application.persistentDataPath + "/" + fileName + ".dat");

        f.Delete();
    }

    /// <summary>
    /// Returns the passed data unchanged when the file can't be opened, the binder rejects a type,
    /// or the stored object isn't a T. The exception is discarded, so callers can't tell a failed
    /// load from a good one.
    /// </summary>
    public T DataLoad<T>(string fileName, T data)
    {
        FileStream f = null;

        try
        {
            BinaryFormatter b = new BinaryFormatter();
            b.Binder = new CGameDataBinder();
            f = File.Open(Application.persistentDataPath + "/" + fileName + ".dat", FileMode.Open);
            data = (T)b.Deserialize(f);

        }
        catch (System.Exception)
        {

        }
        finally
        {
            // Closes the stream on both the success and the failure path, so the file isn't left
            // open for the next DataSave.
            if (f != null) f.Close();
        }

        return data;
    }

    public void DataSave<T>(string fileName, T data)
    {
        FileStream f = null;

        try
        {
            BinaryFormatter b = new BinaryFormatter();
            // File.Create truncates an existing file first. A failed or null write therefore
            // leaves an empty file, which a later DataLoad can't read, so that load falls back to
            // the default.
            f = File.Create(Application.persistentDataPath + "/" + fileName + ".dat");

            if(data != null)b.Serialize(f, data);

        }
        catch (System.Exception)
        {

        }
        finally
        {
            if (f != null) f.Close();
        }
    }
}
