// Stands in for Unity's Standard Assets GrayscaleEffect: the grey image effect on a camera, shown while enabled.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
}
