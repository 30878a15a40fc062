/*
 * Destroys the whole GameObject whenever this component receives OnDisable, such as when the
 * object is deactivated.
 */
using UnityEngine;

public class DestroyOnDisable : MonoBehaviour
{
    private void OnDisable()
    {
        GameObject.Destroy(this.gameObject);
    }
}
