/*
 * Base for root scene scripts, which must handle entering and exiting.
 */
using UnityEngine;

public abstract class RootSceneBase : MonoBehaviour 
{
	public abstract void OnEnterScene();
	public abstract void OnExitScene();
}
