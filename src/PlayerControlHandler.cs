/*
 * A component with no members; attaching it adds nothing.
 */
using UnityEngine;

public class PlayerControlHandler : MonoBehaviour
{
}
