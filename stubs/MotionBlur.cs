// Stand-in of the MotionBlur image effect: a component that draws nothing here.
using UnityEngine;

public class MotionBlur : MonoBehaviour { }
