/*
 * Checks the save files: the files the first run writes, loading them on the next start, refusing
 * a file whose stored type is not the expected one, and saving on a five-second autosave, on pause
 * and on quit.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    /// <summary>
    /// A serializable subclass, so a file can hold a type other than the one the game expects.
    /// </summary>
    [Serializable]
    class ForeignUser : DataUser
    {
    }

    [Fact]
    public void FirstRunWritesEveryFileWithCostumeOneEquippedAndARestartLoadsThem()
    {
        Start();
        // The first start writes all ten data files into this test's own save folder.
        foreach (string file in new[] { "DataUser", "DataMachine", "DataPet", "DataCostume", "DataCool", "DataOption", "DataConsum", "DataEMP", "DataLOL", "DataCOM" })
        {
            Assert.True(File.Exists(Path.Combine(_save, file + ".dat")), file);
        }
        // A fresh game owns exactly one costume, at level 1 and equipped.
        DataCostumeInfo costume = Assert.Single(Datas._dataCostume.items);
        Assert.Equal(1, costume.level);
        Assert.True(costume.isSet);
        Assert.Equal(2, Datas._dataUser.CTclickBonusPoint);
        Assert.True(Shown("Character1"));
        // Killed before its first autosave: the next start loads what the first one wrote.
        Start();
        Assert.Equal(2, Datas._dataUser.CTclickBonusPoint);

        // The change is written on quit, so the restart loads 3 and the fever count text reads 0 /
        // 17.
        Datas._dataMachine.minusFeverCount = 3;
        Restart();
        Assert.Equal(3, Datas._dataMachine.minusFeverCount);
        Assert.Equal("0 / 17", TextOf("FeverCountText"));
        Assert.Single(Datas._dataCostume.items);
    }

    [Fact]
    public void SaveFileOfAForeignTypeIsRefusedAndTheDefaultKept()
    {
        using (FileStream file = File.Create(Path.Combine(_save, "DataUser.dat")))
        {
            // Level 9 is written under the foreign type; the game must keep its default DataUser
            // with level 0.
            new BinaryFormatter().Serialize(file, new ForeignUser { level = 9 });
        }
        Start();
        Assert.IsType<DataUser>(Datas._dataUser);
        Assert.Equal(0, Datas._dataUser.level);
    }

    [Fact]
    public void AutosaveEveryFiveSecondsAndOnPauseAndARestartResumesGoldLevelsAndItems()
    {
        SavedGold(10000);
        Start();
        Tap("UpgradeButton", "Machine1PriceButton");
        // The purchase is not on disk until the autosave, which has run by 5.2 seconds.
        Assert.Empty(Datas.DataLoad("DataMachine", new DataMachine()).items);
        Run(5.2);
        Assert.Equal(1, Datas.DataLoad("DataMachine", new DataMachine()).items[0].level);

        Tap("Machine1PriceButton", "BackButton", "PhoneButton", "PhoneEMPButton", "EMPBuyButton");
        // Pausing writes the second machine level and the EMP purchase without waiting for the
        // autosave.
        Engine.Pause(true);
        Assert.Equal(2, Datas.DataLoad("DataMachine", new DataMachine()).items[0].level);
        Assert.Single(Datas.DataLoad("DataEMP", new DataEMP()).items);

        double gold = Gold;
        Restart();
        Assert.Equal(gold, Gold);
        Assert.Equal("Lv.2", TextOf("Machine1Level"));
        Assert.False(Obj("EMPBuyButton").activeSelf);
        // After the restart the EMP bought before the pause still raises tick import gold to 15.
        Assert.Equal(15, Game.GetImportGold("Tick"));
    }
}
