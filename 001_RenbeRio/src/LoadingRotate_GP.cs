/*
 * Spins this object about its local z axis at smooth degrees per second, so 100 gives one full
 * turn every 3.6 seconds.
 */
using UnityEngine;

public class LoadingRotate_GP : MonoBehaviour
{
		public float smooth = 100f;
		bool pause = false;

		void Start ()
		{
				pause = false;
		}

		void Update ()
		{
				if (pause) {
						return;
				}
				transform.Rotate (Vector3.back, Time.deltaTime * smooth);
		}

		void OnEnable ()
		{
				pause = false;
		}

		void OnDisable ()
		{
				pause = true;
		}
}
