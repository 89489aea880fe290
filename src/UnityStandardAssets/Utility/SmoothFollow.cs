using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	/// <summary>
	/// Keeps the camera distance behind the target's yaw and height above it, easing yaw and
	/// height. Running in LateUpdate means the target has already moved this frame.
	/// </summary>
	public class SmoothFollow : MonoBehaviour
	{

		[SerializeField] private Transform target;
		[SerializeField] private float rotationDamping;
		[SerializeField] private float heightDamping;
		[SerializeField] private float distance = 10.0f;
		[SerializeField] private float height = 5.0f;


		// Use this for initialization
		private void Start()
		{}


		// Update is called once per frame
		private void LateUpdate()
		{
            
			// Early out if we don't have a target
			if (!target)
				return;
			

			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;

			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime);

			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// The offset follows yaw only, so target pitch and roll never tilt the camera.
			transform.position -= currentRotation*Vector3.forward*distance;

			// Set the height of the camera
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

			// Always look at the target
			transform.LookAt (target);
            
		}
	}
}
