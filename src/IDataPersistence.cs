/// <summary>
/// Implemented by scripts whose state goes into the save; DataPersistanceManager finds them.
/// </summary>
public interface IDataPersistence
{
    void LoadData(GameData data);

    void SaveData(ref GameData data);
}
