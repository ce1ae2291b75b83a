using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class LevelPrefabMaker : MonoBehaviour
{
	public static string floderPath = "Assets/Resources/";

	void Awake()
	{
		Object.Instantiate(Resources.Load("UI"));
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
