/// <summary>
/// Something SaveMaster saves, loads and deletes. Each call gets the save slot's key prefix (the
/// slot number, with ".M" for the manual save), to be put in front of every key written.
/// </summary>
public interface ISavable
{
    void OnSave(string prefix);

    void OnLoad(string prefix);

    void OnDeleteSave(string prefix);
}
