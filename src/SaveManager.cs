/*
 * Stores and restores objects with BinaryFormatter in files under Application.persistentDataPath.
 * Access goes through a lazily created shared instance.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;


public class SaveManager
{
    static SaveManager instance;
    public SaveManager() { }
    /// <summary>
    /// Creates the instance on first access; the constructor is public, so separate instances can
    /// also exist.
    /// </summary>
    public static SaveManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SaveManager();
            }
            return instance;

        }
    }

    //保存
    public void SaveData<T>(string path, T data) where T : class
    {
        // FileMode.Create overwrites any existing file; the name becomes path plus ".txt".
        using (FileStream fslm = new FileStream(Application.persistentDataPath + "/" + path + ".txt",FileMode.Create ))
        {
            //序列化 
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(fslm, data);
        }
    }

    //读取
    public T LoadData<T>(string path) where T : class
    {
        if (!File.Exists(Application.persistentDataPath + "/" + path+ ".txt"))
        {
            Debug.Log("不存在");
            // For a class-constrained T, default(T) is null, so callers must handle a missing
            // file.
            return default(T);
        }
        using (FileStream fslm = new FileStream(Application.persistentDataPath + "/" + path+ ".txt", FileMode.OpenOrCreate))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // "as T" yields null when the stored object is of another type.
            return bf.Deserialize(fslm) as T;

        }
    }

    /// <summary>
    /// Unlike the generic overloads, this one appends path directly, so the caller supplies the
    /// leading slash and any extension.
    /// </summary>
    public void LoadData(string path, Action<object> success, Action fail = null)
    {
        if (!File.Exists(Application.persistentDataPath + path))
        {

            if (fail != null)
            {
                // fail is optional and runs only when the file is missing.
                fail();
            }
            return;
        }
        using (FileStream fslm = new FileStream(Application.persistentDataPath + path, FileMode.OpenOrCreate))
        {
            BinaryFormatter bf = new BinaryFormatter();
            Debug.Log("读档");
            if (success != null)
            {
                success(bf.Deserialize(fslm));
            }
        }
    }


}
