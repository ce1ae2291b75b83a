/*
 * Instantiates each configured island prefab as a child of this object, hands the new root to its
 * configuration by ref, then static-batches everything at start.
 */
using System.Collections.Generic;
using UnityEngine;


public class IsLandsMaker : MonoBehaviour
{
	//关联变量
	public IsLandsLoader isLandsLoader;

	public List<IslandConfigure> isLandList = new List<IslandConfigure>();

	// Use this for initialization
	void Start()
	{
		if (isLandList.Count > 0)
		{
			SwitchToIsLandSceneObject();
		}

		// Combines everything under this object, so it must run after the islands are parented
		// here to include them.
		StaticBatchingUtility.Combine(gameObject);
	}


	// Update is called once per frame
	void Update()
	{

	}

	[ContextMenu("SwitchToIsLandSceneObject")]
	public void SwitchToIsLandSceneObject()
	{
		SwitchToIsLandSceneObject(true);
	}

	public void SwitchToIsLandSceneObject(bool showProgress)
	{
		for (int i = 0; i < isLandList.Count; i++)
		{
			if (isLandList[i].islandPrefab != null)
			{
				Transform root = null;
				if (root == null)
				{
					
					root
						= Instantiate(isLandList[i].islandPrefab).transform;
				}

				root.parent = this.transform;

				isLandList[i].LoadInfo(ref root);
			}
           
		}
		// Clearing the list means a later call, such as from the context menu, spawns nothing
		// again.
		isLandList.Clear();
	}
	

}
