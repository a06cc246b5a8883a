/*
 * Keeps one GameData instance and moves it between a JSON save file and every scene MonoBehaviour
 * implementing IDataPersistence. Start builds the FileDataHandler, collects the implementers and
 * loads, so Start must run before SaveGame, or the handler and the list are still null. LoadGame
 * pushes the loaded or fresh GameData into each implementer's LoadData. SaveGame lets each
 * implementer write into that same object through SaveData and then hands it to the handler.
 * FindDataPersistenceObjects only grows the list, so objects from later scenes can be added before
 * a save.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DataPersistanceManager : MonoBehaviour
{
    public static DataPersistanceManager Instance { get; private set; }
    [Header("File Storage Config")]
    [SerializeField] private string fileName;
    private GameData gameData;
    private List<IDataPersistence> dataPersistenceObjects;
    private FileDataHandler dataHandler;

    private void Awake()
    {
        // A second instance logs an error but still replaces Instance, so the manager that awoke
        // most recently wins.
        if (Instance != null)
        {
            Debug.LogError("Found more than one Data Persistance Manager in the scene.");
        }

        Instance = this;
    }

    private void Start()
    {
        dataHandler = new FileDataHandler(Application.persistentDataPath, fileName);
        FindDataPersistenceObjects();
        LoadGame();
    }

    public void NewGame()
    {
        this.gameData = new GameData();
    }
    /// <summary>
    /// 透過Load函數來讀取保存數值
    /// 並呼叫每個具有IDataPersistence介面的腳本LoadData，使其拿到Load到的資料
    /// </summary>
    public void LoadGame()
    {
        // load有無保存資料
        this.gameData = dataHandler.Load();

        // 是否有gameData 否則建立一個新的
        if (this.gameData == null)
        {
            Debug.Log("No data was found.");
            // Load returns null when the file is absent or an IOException was caught, so a default
            // GameData (50 HP, floor 1, stage 1) is used instead.
            NewGame();
        }
        // 傳給script有IDataPersistence的人gameData資料
        foreach (IDataPersistence dataPersistenceObj in dataPersistenceObjects)
        {
            dataPersistenceObj.LoadData(gameData);
        }
    }
    /// <summary>
    /// 刪除存檔並建立新的資料
    /// </summary>
    public void DeleteData()
    {
        dataHandler.Delete();
        NewGame();
    }

    /// <summary>
    /// Start always loads or creates data, so this is true from then on; it is false only before
    /// Start has run.
    /// </summary>
    public bool HavePreviousGameData()
    {
        if (gameData == null)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 儲存數值
    /// 並呼叫每個具有IDataPersistence介面的腳本SaveData，使其把資料寫入gameData
    /// </summary>
    public void SaveGame()
    {
        // 呼叫所有物件讓其把值放到GameData Class中
        foreach (IDataPersistence dataPersistenceObj in dataPersistenceObjects)
        {
            dataPersistenceObj.SaveData(ref gameData);
        }

        //Save的責任是交給Manager
        dataHandler.Save(gameData);
    }

    /// <summary>
    /// 找尋有接口物件列表
    /// </summary>
    /// <returns></returns>
    private List<IDataPersistence> FindAllDataPersistenceObjects()
    {
        IEnumerable<IDataPersistence> dataPersistenceObjects = FindObjectsOfType<MonoBehaviour>()
            .OfType<IDataPersistence>(); // 小於 MonoBehaviour類別 並實做IDataPersistance接口
        return new List<IDataPersistence>(dataPersistenceObjects);
    }
    /// <summary>
    /// 更新有接口物件列表
    /// </summary>
    public void FindDataPersistenceObjects()
    {
        if (dataPersistenceObjects == null) // 直接建立
        {
            dataPersistenceObjects = FindAllDataPersistenceObjects();
        }
        else
        {
            // 如果列表裡沒有的才加入
            foreach (IDataPersistence obj in FindAllDataPersistenceObjects())
            {
                // This keeps objects that are already registered from being added twice when the
                // scene is searched again.
                if (!dataPersistenceObjects.Contains(obj))
                {
                    dataPersistenceObjects.Add(obj);
                }
            }
        }
    }

}
