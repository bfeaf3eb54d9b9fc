/*
 * Reuses GameObjects by keeping deactivated instances in lists keyed by name without "(Clone)".
 * JoinPool parks an object. OutPool takes the first parked one for a name and reactivates it, and
 * when none is left it instantiates a new copy from Resources at "Prefabs/" plus the name, so pool
 * keys must match prefab paths for reuse.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

/// <summary>
/// 内存池管理类
/// </summary>
public class ScrPoolManger : MonoBehaviour {
	public static ScrPoolManger instance;
	public Dictionary<string, ArrayList> pool;

	void Awake () {
		instance = this;
		pool = new Dictionary<string, ArrayList>();
	}

	/// <summary>
	/// 把对象放入缓存池，无则新创建并缓存
	/// 注意：对象的名称应与对象类型一致；可不带克隆后缀或脚本名等
	/// 建议加载的资源也不要带以上后修饰类型
	/// </summary>
	public void JoinPool(GameObject obj) {
		obj.SetActive(false);
		// An instance named "Arrow(Clone)" is filed under "Arrow", the name OutPool is called
		// with.
		var _name = obj.name.Replace("(Clone)", "");
		if (pool.ContainsKey(_name)) { //如果存在类型，就加进去
			pool[_name].Add(obj);
		}
		else {
			pool.Add(_name, new ArrayList() { obj }); //不存在，就创建新的集合并加进去
		}
	}
	
	
	/// <summary>
	/// 重载
	/// </summary>
	/// <param name="objName"></param>
	/// <returns></returns>
	public GameObject OutPool(string objName,bool c碰撞盒检查=false) {
		if (pool.ContainsKey(objName) && pool[objName].Count > 0) {
			GameObject call_obj = pool[objName][0] as GameObject;
			pool[objName].Remove(call_obj);//把对象从对列中移除
			// A destroyed entry reads as null in Unity; it is discarded and the lookup retried
			// until a live one is found or the list is empty.
			if (call_obj == null)
				return OutPool(objName, c碰撞盒检查);
			call_obj.SetActive(true);//激活对象
			if (c碰撞盒检查)
			{
				var c碰撞盒 = call_obj.GetComponent<BoxCollider>();
				if (c碰撞盒)
				{
					c碰撞盒.enabled = true;
				}
			}
			return call_obj;
		}
		return Instantiate(Resources.Load<GameObject>("Prefabs/" +objName));//实例化对象
	}
	
	/// <summary>
	/// beta
	/// </summary>
	/// <param name="objName"></param>
	/// <param name="c父节点"></param>
	/// <param name="c销毁时间"></param>
	/// <returns></returns>
	public GameObject OutPool(string objName,Transform c父节点,float c销毁时间=1) {
		if (pool.ContainsKey(objName) && pool[objName].Count > 0) {
			GameObject call_obj = pool[objName][0] as GameObject;
			pool[objName].Remove(call_obj);//把对象从对列中移除
			// Here a destroyed entry leads straight to a new instance, which gets the same parent
			// and ScrDestroyMyself setup.
			if (call_obj != null) {
				call_obj.SetActive(true);//激活对象
				call_obj.transform.SetParent(c父节点);
				var ScrDestroyMyself = call_obj.GetComponent<ScrDestroyMyself>();
				if (ScrDestroyMyself)
				{
					ScrDestroyMyself.构建内存池实例化( true,true,c销毁时间);
				}
				return call_obj;
			}
		}
		
		GameObject newObj = Instantiate(Resources.Load<GameObject>("Prefabs/" +objName));//实例化对象
		newObj.transform.SetParent(c父节点);
		var ScrDestroyMyself1 = newObj.GetComponent<ScrDestroyMyself>();
		if (ScrDestroyMyself1)
		{
			ScrDestroyMyself1.构建内存池实例化( true,true,c销毁时间);
		}

		return newObj;
	}

}
