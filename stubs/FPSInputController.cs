// Stand-in for Standard Assets' FPSInputController: the game only switches it off and on.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}
