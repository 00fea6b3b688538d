// Stand-in for JavBlur: a blur image-effect component; the project only holds it in a field.
using UnityEngine;

public class JavBlur : MonoBehaviour
{
}
