using UnityEngine;

[System.Serializable]
public class Fly : MonoBehaviour
{


	public float speed = 10.0f;
	public float hoverDistance = 5.0f;
	public float rotateSpeed = 10.0f;
	Vector3 rotation = Vector3.zero;
	public int div = 2;
	// Update is called once per frame
	public void LateUpdate()
	{
		//Look around with mouse.
		rotation.y += Input.GetAxis("Mouse X") * rotateSpeed/div;
		// Subtracting mouse Y means moving the mouse up tilts the view up.
		rotation.x -= Input.GetAxis("Mouse Y") * rotateSpeed /div;
		// The angles are assigned absolutely and never clamped, so pitch can pass straight up and
		// flip.
		transform.eulerAngles = rotation;


		//Move with WASD
		transform.Translate(Input.GetAxis("Horizontal") * Time.deltaTime * speed, 0, Input.GetAxis("Vertical") * Time.deltaTime * speed);
	}


}
