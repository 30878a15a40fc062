using UnityEngine;

/// <summary>
/// Show debug menu button.
/// </summary>
public class ShowDebugMenuButton : MonoBehaviour 
{
	public GameObject debugMenuPrefab;
	
    /// <summary>
    /// The button destroys its own GameObject on Awake, so it does not stay in the scene.
    /// </summary>
    void Awake()
    {
		Destroy(gameObject);
    }
	
	void OnClick()
	{
		Menus.instance.debugMenu.menuBase.Activate();
	}
}
