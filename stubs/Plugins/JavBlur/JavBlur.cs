// Stand-in for JavBlur: a blur image-effect component; it holds the blur size set on it.
using UnityEngine;

public class JavBlur : MonoBehaviour
{
    public float blurSize;
}
