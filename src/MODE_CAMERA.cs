/*
 * Every frame, moves a pivot object to the static position and Y rotation held here, and counts
 * clicks on a button object into a static mode number that cycles from 0 to 10. Start resets all
 * these statics, so each start begins at (0, 1, 0), rotation 0 and mode 0.
 */
using UnityEngine;

public class MODE_CAMERA : MonoBehaviour {
	private RaycastHit hit;
				public GameObject Camera_button;
	public static int CAMERA_MODE1 = 0;
	public GameObject Camera_PIVOT_ENTITY;
		public static float pos_x = 0;
			public static float pos_y = 1;
			public static float pos_z = 0;
			public static float rot_y = 0;

	// Use this for initialization
	void Start () {
	pos_x = 0;
			pos_y = 1;
			pos_z = 0;
			rot_y = 0;
			CAMERA_MODE1 = 0;
	}
	
	// Update is called once per frame
	void Update () {
		Camera_PIVOT_ENTITY.transform.localPosition =new Vector3 (pos_x,pos_y,pos_z);
		Camera_PIVOT_ENTITY.transform.localEulerAngles =new Vector3 (0,rot_y,0);
	if (Input.GetMouseButtonUp(0))
		{
				var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
			if (hit.collider.gameObject == Camera_button)
					{
			CAMERA_MODE1+=1;
			
					}
				}

		}
		// Checked after the click is counted, so the eleventh click takes the mode from 10 back to
		// 0 in one frame.
		if (CAMERA_MODE1 == 11)
		{
		CAMERA_MODE1 = 0;
		}
	}
}
