/*
 * Saves the root of the current journal section tree as JSON to a file in the SaveMaster save
 * folder and restores it on load. Awake registers it with SaveMaster, and every section change
 * calls SaveMaster.Save on it through the OnSectionUpdated hook. Loading replaces the section,
 * rebuilds parent links, notifies listeners, and then applies mainSectionTitle as the root's text.
 */
using UnityEngine;
using System;
using System.IO;
using Newtonsoft.Json;

public class SavableJournalSectionContainer : JournalSectionContainer, ISavable
{
    public string saveFileName = "JournalSection.txt";

    public void OnSave(string prefix)
    {
        if (rootSection != null)
        {
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            };

            string json = JsonConvert.SerializeObject(rootSection, Formatting.None, settings);

            string filePath = saveFilePath;
            FileInfo file = new FileInfo(filePath);
            // Creates the save folder if it is missing; WriteAllText replaces any earlier file.
            file.Directory.Create();

            File.WriteAllText(filePath, json);
        }
    }

    public virtual void OnLoad(string prefix)
    {
        try
        {
            string filePath = saveFilePath;
            string json = File.ReadAllText(filePath);

            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            };

            // Assigning section already raises one update; the second one below comes after the
            // parent links are restored.
            section = JsonConvert.DeserializeObject<JournalSection>(json, settings);
            if (section != null)
            {
                section.SetParentReferences();
                NotifySectionUpdatedListeners();
                // The saved title is always overwritten with mainSectionTitle.
                section.text = mainSectionTitle;
            }
        }
        catch (Exception e)
        {
            // Incase the file does not exist.
            print("There was no journal data to load for " + name + ". " + e.Message);
        }

    }

    public virtual void OnDeleteSave(string prefix)
    {
        try
        {
            string filePath = saveFilePath;
            FileInfo file = new FileInfo(filePath);
            // Recursively deletes the whole folder that holds the file, along with anything else
            // in it.
            file.Directory.Delete(true);
        }
        catch (Exception e)
        {
            Debug.LogError("JournalSectionContainer.OnDeleteSave: " + e.Message);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        SaveMaster.RegisterSavable(this);
    }

    string saveFilePath
    {
        get
        {
            // Plain concatenation, so saveFolderName must end with a path separator for the file
            // to land inside that folder.
            return SaveMaster.saveFolderName + saveFileName;
        }
    }

    protected override void OnSectionUpdated()
    {
        base.OnSectionUpdated();
        SaveMaster.Save(this);
    }
}
