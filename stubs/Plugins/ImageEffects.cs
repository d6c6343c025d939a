// Small working replacement of the standard assets' image effects: BlurEffect, a camera component switched on and
// off by the scripts (nothing is drawn, so it has nothing to blur).
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
}
