/*
 * Reads, writes and deletes one JSON save file at the directory and file name given to the
 * constructor, converting with Unity's JsonUtility. Load returns null when the file is missing or
 * an IOException occurs, and DataPersistanceManager treats that as no save. Save creates the
 * directory first and then overwrites the whole file with pretty-printed JSON. Load, Save and
 * Delete each log an IOException instead of throwing it.
 */
using System.IO;
using UnityEngine;
public class FileDataHandler
{
    /// dataDirPath 讀取存檔的路徑
    /// dataFileName 存檔的檔名
    /// 用JSON格式存檔
    private string dataDirPath = "";
    private string dataFileName = "";
    public FileDataHandler(string dataDirPath, string dataFileName)
    {
        this.dataDirPath = dataDirPath;
        this.dataFileName = dataFileName;
    }

    /// <summary>
    /// 讀取資料
    /// </summary>
    /// <returns></returns>
    public GameData Load()
    {
        // 讀路徑合併起來
        string fullPath = Path.Combine(dataDirPath, dataFileName);
        GameData loadedGameData = null;
        // 若存檔檔案存在
        if (File.Exists(fullPath))
        {
            try
            {
                string dataToLoad = "";
                // FileMode.Open throws if the file vanished after the Exists check; that
                // FileNotFoundException is an IOException, so it is logged.
                using (FileStream stream = new FileStream(fullPath, FileMode.Open))
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        dataToLoad = reader.ReadToEnd();
                    }
                }

                // Exceptions from FromJson are not IOException, so they are not caught here.
                loadedGameData = JsonUtility.FromJson<GameData>(dataToLoad);
            }
            catch (IOException e)
            {
                Debug.LogError("Error occured on loading data to the file: " + fullPath + "\n" + e);
            }
        }

        return loadedGameData;
    }
    /// <summary>
    /// 存檔
    /// </summary>
    /// <param name="data"></param>
    public void Save(GameData data)
    {
        // 讀路徑合併起來
        string fullPath = Path.Combine(dataDirPath, dataFileName);

        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            // 格式轉換
            string dataToStore = JsonUtility.ToJson(data, true);

            // FileMode.Create truncates any existing file, so the new JSON fully replaces the
            // previous save.
            using (FileStream stream = new FileStream(fullPath, FileMode.Create))
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.Write(dataToStore);
                }
            }
        }
        catch (IOException e)
        {
            Debug.LogError("Error occured on saving data to the file: " + fullPath + "\n" + e);
        }
    }

    /// <summary>
    /// 刪除存檔
    /// </summary>
    public void Delete()
    {
        string fullPath = Path.Combine(dataDirPath, dataFileName);

        try
        {
            // File.Delete raises no error when the file does not exist, so deleting with no save
            // on disk just returns.
            File.Delete(fullPath);
        }
        catch (IOException e)
        {
            Debug.LogError("Error occured on Delete data to the file: " + fullPath + "\n" + e);
        }
    }

}
