using UnityEngine;

public class CoroutineContainer : MonoBehaviour
{
}
