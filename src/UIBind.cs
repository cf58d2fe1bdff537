using UnityEngine;

public class UIBind : MonoBehaviour {
    //对象组件绑定组件
    public GameObject[] objArr;
    public GameObject[] uiArr;


	// Use this for initialization
	void Awake () {
       
    }
    /// <summary>
    /// 根据索引值返回对应的对象
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public GameObject GetObj(int index)
    {
        // An out-of-range index returns null instead of throwing, so callers must check the
        // result.
        if (index < 0 || index > objArr.Length - 1)
        {
            return null;
        }
        return objArr[index];
    }
   

    /// <summary>
    /// 根据索引值返回对应的组件
    /// </summary>
    /// <typeparam name="T">需要返回的组件的类型</typeparam>
    /// <param name="index">数组的索引值</param>
    /// <returns>返回需要的组件</returns>
    public T GetUI<T>(int index) where T: Component
    {
        if (index<0||index>uiArr.Length-1)
        {
            return null;
        }
        // This is null when the object at this index has no component of type T.
        return uiArr[index].GetComponent<T>();
    }
}
